// Stand-in for Unity's Sprite: a name and no pixels.
namespace UnityEngine {

    public class Sprite : Object {
    }
}
