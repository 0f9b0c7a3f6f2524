// Stand-in for Unity's BoxCollider2D: only what the game's scripts call.
namespace UnityEngine {

    public class BoxCollider2D : Collider2D {

        public Vector2 size = new Vector2(1, 1);
    }
}
