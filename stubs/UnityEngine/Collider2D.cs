// Stand-in for Unity's Collider2D: contacts are reported by the host through Engine.Touch and Engine.Leave.
namespace UnityEngine {

    public class Collider2D : Behaviour {

        public bool isTrigger;
        public Vector2 offset;
    }
}
