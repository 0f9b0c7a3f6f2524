// Stand-in for Unity's Application: records what is asked in Engine.isQuit and Engine.url.
namespace UnityEngine {

    public static class Application {

        public static void Quit() {
            Engine.isQuit = true;
        }

        public static void OpenURL(string url) {
            Engine.url = url;
        }
    }
}
