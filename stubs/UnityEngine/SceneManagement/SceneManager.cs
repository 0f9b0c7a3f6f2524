// Stand-in for Unity's SceneManager: scenes are not written; the host builds the objects of the scene loaded.
namespace UnityEngine.SceneManagement {

    public static class SceneManager {

        /// <summary>
        /// The objects of the scene shown leave as Object.Destroy has them leave.
        /// </summary>
        public static void LoadScene(string sceneName) {
            foreach (GameObject go in Engine.scene.ToArray()) {
                Object.Destroy(go);
            }
            Engine.sceneName = sceneName;
        }

        public static Scene GetActiveScene() {
            return new Scene { name = Engine.sceneName };
        }
    }
}
