// Stand-in for Unity's RangeAttribute: only what the game's scripts call.
namespace UnityEngine {

    public sealed class RangeAttribute : System.Attribute {

        public RangeAttribute(float min, float max) {
        }
    }
}
