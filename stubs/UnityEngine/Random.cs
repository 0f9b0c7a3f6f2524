// Stand-in for Unity's Random: only what the game's scripts call.
namespace UnityEngine {

    public static class Random {

        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Both ends included.
        /// </summary>
        public static float Range(float min, float max) {
            return min + (float)(random.Next() / (double)(int.MaxValue - 1)) * (max - min);
        }

        /// <summary>
        /// max is excluded; min above max is swapped.
        /// </summary>
        public static int Range(int min, int max) {
            return min > max ? random.Next(max, min) : random.Next(min, max);
        }
    }
}
