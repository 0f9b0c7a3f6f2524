// Stand-in for Unity's KeyCode: only what the game's scripts call.
namespace UnityEngine {

    public enum KeyCode {
        Escape = 27
    }
}
