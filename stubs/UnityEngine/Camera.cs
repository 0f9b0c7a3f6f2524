// Stand-in for Unity's Camera: only what the game's scripts call.
namespace UnityEngine {

    public class Camera : Behaviour {

        public float orthographicSize = 5;
        public float aspect = 16f / 9f;

        /// <summary>
        /// The first live camera whose object is tagged MainCamera.
        /// </summary>
        public static Camera main {
            get { return Engine.FindAll<Camera>().Find(camera => camera.gameObject.tag == "MainCamera"); }
        }
    }
}
