// Stand-in for Unity's Time: only what the game's scripts call.
namespace UnityEngine {

    public static class Time {

        public static float timeScale = 1;

        /// <summary>
        /// The fixed step.
        /// </summary>
        public static float deltaTime {
            get { return 0.02f; }
        }
    }
}
