// Stand-in for Unity's Rigidbody2D: each step moves its object by velocity; no gravity, no collision response.
namespace UnityEngine {

    public class Rigidbody2D : Component {

        public Vector2 velocity;
    }
}
