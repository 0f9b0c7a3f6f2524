// Stand-in for Unity's Scene: only what the game's scripts call.
namespace UnityEngine.SceneManagement {

    public struct Scene {

        public string name { get; internal set; }
    }
}
