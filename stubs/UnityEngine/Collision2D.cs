// Stand-in for Unity's Collision2D: only what the game's scripts call.
namespace UnityEngine {

    public class Collision2D {

        internal Collision2D(GameObject other) {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }
}
