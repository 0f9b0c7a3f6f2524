// Stand-in for Unity's PolygonCollider2D: only what the game's scripts call.
namespace UnityEngine {

    public class PolygonCollider2D : Collider2D {
    }
}
