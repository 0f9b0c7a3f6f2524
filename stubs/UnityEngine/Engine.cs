// Stand-in for the Unity host, used by the example and the tests, never by the game's scripts: the scene,
// the fixed-step loop, the contacts that the physics would report, and records of what was asked of it.
using System.Collections.Generic;

namespace UnityEngine {

    public static class Engine {

        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool isQuit;
        public static string url;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string sceneName = "";
        internal static double time;

        static readonly List<Object> destroying = new List<Object>();
        static bool inStep;

        /// <summary>
        /// Plays fixed steps for that much game time. Nothing moves while Time.timeScale is 0.
        /// </summary>
        public static void Run(float seconds) {
            for (int i = (int)System.Math.Round(seconds / Time.deltaTime); i > 0; i--) {
                inStep = true;
                foreach (MonoBehaviour behaviour in Behaviours()) {
                    if (!behaviour.started) {
                        behaviour.started = true;
                        behaviour.Send("Start");
                    }
                }
                if (Time.timeScale > 0) {
                    time += Time.deltaTime;
                    foreach (MonoBehaviour behaviour in Behaviours()) {
                        if (behaviour.started) {
                            behaviour.Send("FixedUpdate");
                        }
                    }
                    foreach (Coroutine coroutine in coroutines.ToArray()) {
                        if (coroutine.due <= time) {
                            coroutine.Next();
                        }
                    }
                    foreach (GameObject go in scene.ToArray()) {
                        Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                        if (body && go.activeInHierarchy) {
                            go.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                        }
                    }
                }
                EndStep();
            }
        }

        /// <summary>
        /// A contact between two objects: OnTriggerEnter2D to both where either collider is a trigger,
        /// else OnCollisionEnter2D. None where a side has no enabled collider.
        /// </summary>
        public static void Touch(GameObject a, GameObject b) {
            Collider2D colliderA = EnabledCollider(a);
            Collider2D colliderB = EnabledCollider(b);
            if (!colliderA || !colliderB) {
                return;
            }
            inStep = true;
            if (colliderA.isTrigger || colliderB.isTrigger) {
                Send(a, "OnTriggerEnter2D", colliderB);
                Send(b, "OnTriggerEnter2D", colliderA);
            } else {
                Send(a, "OnCollisionEnter2D", new Collision2D(b));
                Send(b, "OnCollisionEnter2D", new Collision2D(a));
            }
            EndStep();
        }

        public static void Leave(GameObject a, GameObject b) {
            inStep = true;
            Send(a, "OnTriggerExit2D", b.GetComponent<Collider2D>());
            Send(b, "OnTriggerExit2D", a.GetComponent<Collider2D>());
            EndStep();
        }

        /// <summary>
        /// Empties the scene and sets time, keys, quit, URL and scene name back.
        /// </summary>
        public static void Reset() {
            foreach (GameObject go in scene.ToArray()) {
                Remove(go);
            }
            destroying.Clear();
            coroutines.Clear();
            time = 0;
            Time.timeScale = 1;
            keys.Clear();
            isQuit = false;
            url = null;
            sceneName = "";
        }

        /// <summary>
        /// The components of type T on the objects in the scene.
        /// </summary>
        public static List<T> FindAll<T>() {
            List<T> found = new List<T>();
            foreach (GameObject go in scene) {
                foreach (Component component in go.components) {
                    if (component is T t) {
                        found.Add(t);
                    }
                }
            }
            return found;
        }

        internal static void Destroy(Object o) {
            if (inStep) {
                destroying.Add(o);
            } else {
                Remove(o);
            }
        }

        static void EndStep() {
            inStep = false;
            foreach (Object o in destroying.ToArray()) {
                Remove(o);
            }
            destroying.Clear();
        }

        static void Remove(Object o) {
            o.destroyed = true;
            if (o is Component component) {
                component.gameObject.components.Remove(component);
            } else if (o is GameObject go) {
                scene.Remove(go);
                while (go.transform.childCount > 0) {
                    Remove(go.transform.GetChild(0).gameObject);
                }
                go.transform.parent = null;
            }
        }

        static List<MonoBehaviour> Behaviours() {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in FindAll<MonoBehaviour>()) {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
                    behaviours.Add(behaviour);
                }
            }
            return behaviours;
        }

        static Collider2D EnabledCollider(GameObject go) {
            foreach (Component component in go.components) {
                if (component is Collider2D collider && collider.enabled && collider) {
                    return collider;
                }
            }
            return null;
        }

        static void Send(GameObject go, string message, object arg) {
            foreach (Component component in go.components.ToArray()) {
                (component as MonoBehaviour)?.Send(message, arg);
            }
        }
    }
}
