// Stand-in for Unity's Object: only what the game's scripts call.
namespace UnityEngine {

    public class Object {

        public string name;

        internal bool destroyed;

        internal virtual bool IsAlive() {
            return !destroyed;
        }

        public static implicit operator bool(Object o) {
            return o != null && o.IsAlive();
        }

        /// <summary>
        /// Takes effect at the end of the step, or at once outside a step. Null is ignored.
        /// </summary>
        public static void Destroy(Object o) {
            if (o != null) {
                Engine.Destroy(o);
            }
        }

        public static T Instantiate<T>(T original) where T : Object {
            return (T)(Object)((GameObject)(Object)original).Instantiate();
        }
    }
}
