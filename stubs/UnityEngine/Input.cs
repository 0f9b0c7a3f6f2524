// Stand-in for Unity's Input: the keys held are Engine.keys, set by the host.
namespace UnityEngine {

    public static class Input {

        public static bool GetKey(KeyCode key) {
            return Engine.keys.Contains(key);
        }
    }
}
