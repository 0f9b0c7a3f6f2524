// Stand-in for Unity's Component: only what the game's scripts call.
namespace UnityEngine {

    public class Component : Object {

        public GameObject gameObject { get; internal set; }

        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        internal override bool IsAlive() {
            return !destroyed && gameObject;
        }

        internal virtual Component Copy(GameObject owner) {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }
}
