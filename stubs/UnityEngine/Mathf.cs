// Stand-in for Unity's Mathf: only what the game's scripts call.
namespace UnityEngine {

    public static class Mathf {

        public const float Rad2Deg = (float)(180 / System.Math.PI);
        public const float Deg2Rad = (float)(System.Math.PI / 180);

        public static float Atan2(float y, float x) {
            return (float)System.Math.Atan2(y, x);
        }

        public static float Sin(float f) {
            return (float)System.Math.Sin(f);
        }

        public static float Cos(float f) {
            return (float)System.Math.Cos(f);
        }
    }
}
