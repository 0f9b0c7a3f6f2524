// Stand-in for Unity's UI Image: draws nothing.
namespace UnityEngine.UI {

    public class Image : Behaviour {

        public Sprite sprite;
        public Color color = new Color { r = 1, g = 1, b = 1, a = 1 };
    }
}
