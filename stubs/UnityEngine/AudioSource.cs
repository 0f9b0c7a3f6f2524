// Stand-in for Unity's AudioSource: plays nothing and records that it was played.
namespace UnityEngine {

    public class AudioSource : Behaviour {

        public bool isPlaying;

        public void Play() {
            isPlaying = true;
        }
    }
}
