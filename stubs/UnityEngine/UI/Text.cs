// Stand-in for Unity's UI Text: draws nothing.
namespace UnityEngine.UI {

    public class Text : Behaviour {

        public string text;
    }
}
