// Stand-in for Unity's WaitForSeconds: only what the game's scripts call.
namespace UnityEngine {

    public sealed class WaitForSeconds {

        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }
}
