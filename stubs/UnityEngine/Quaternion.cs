// Stand-in for Unity's Quaternion: the game only turns about z, so only the z angle is kept.
namespace UnityEngine {

    public struct Quaternion {

        internal float angle;

        /// <summary>
        /// x and y are ignored here, unlike Unity, whose Euler turns about all three axes.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) {
            return new Quaternion { angle = z };
        }

        public static Quaternion Euler(Vector3 euler) {
            return Euler(euler.x, euler.y, euler.z);
        }

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta) {
            float delta = ((to.angle - from.angle) % 360 + 540) % 360 - 180;
            return Euler(0, 0, from.angle + System.Math.Clamp(delta, -maxDegreesDelta, maxDegreesDelta));
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point) {
            float radians = rotation.angle * Mathf.Deg2Rad;
            float cos = Mathf.Cos(radians);
            float sin = Mathf.Sin(radians);
            return new Vector3(point.x * cos - point.y * sin, point.x * sin + point.y * cos, point.z);
        }
    }
}
