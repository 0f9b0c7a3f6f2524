// Stand-in for Unity's GameObject: only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine {

    public class GameObject : Object {

        public string tag = "Untagged";

        internal readonly List<Component> components = new List<Component>();
        readonly bool inScene;
        bool active = true;

        public GameObject() : this("New Game Object") {
        }

        public GameObject(string name) : this(name, true) {
        }

        internal GameObject(string name, bool inScene) {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform();
            transform.gameObject = this;
            if (inScene) {
                Engine.scene.Add(this);
            }
        }

        public Transform transform { get; }

        public bool activeSelf {
            get { return active; }
        }

        internal bool activeInHierarchy {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            active = value;
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(System.Type type) {
            Component component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (inScene && component is MonoBehaviour behaviour) {
                behaviour.Send("Awake");
            }
            return component;
        }

        public T GetComponent<T>() {
            foreach (Component component in components) {
                if (component is T found) {
                    return found;
                }
            }
            return default(T);
        }

        internal GameObject Instantiate() {
            GameObject copy = Copy(name + "(Clone)", null);
            copy.Awake();
            return copy;
        }

        GameObject Copy(string copyName, Transform parent) {
            GameObject copy = new GameObject(copyName);
            copy.tag = tag;
            copy.active = active;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components) {
                copy.components.Add(component.Copy(copy));
            }
            for (int i = 0; i < transform.childCount; i++) {
                GameObject child = transform.GetChild(i).gameObject;
                child.Copy(child.name, copy.transform);
            }
            return copy;
        }

        void Awake() {
            foreach (Component component in components.ToArray()) {
                (component as MonoBehaviour)?.Send("Awake");
            }
            for (int i = 0; i < transform.childCount; i++) {
                transform.GetChild(i).gameObject.Awake();
            }
        }
    }
}
