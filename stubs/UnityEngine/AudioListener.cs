// Stand-in for Unity's AudioListener: only what the game's scripts call.
namespace UnityEngine {

    public static class AudioListener {

        public static float volume = 1;
    }
}
