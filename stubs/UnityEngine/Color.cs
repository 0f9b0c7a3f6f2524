// Stand-in for Unity's Color: only what the game's scripts call.
namespace UnityEngine {

    public struct Color {

        public float r;
        public float g;
        public float b;
        public float a;

        public static Color Lerp(Color from, Color to, float t) {
            t = System.Math.Clamp(t, 0, 1);
            Color color;
            color.r = from.r + (to.r - from.r) * t;
            color.g = from.g + (to.g - from.g) * t;
            color.b = from.b + (to.b - from.b) * t;
            color.a = from.a + (to.a - from.a) * t;
            return color;
        }
    }
}
