// Stand-in for Unity's Animator: plays nothing and records the triggers it is given.
using System.Collections.Generic;

namespace UnityEngine {

    public class Animator : Behaviour {

        public List<string> triggers = new List<string>();

        public void SetTrigger(string name) {
            triggers.Add(name);
        }

        internal override Component Copy(GameObject owner) {
            Animator copy = (Animator)base.Copy(owner);
            copy.triggers = new List<string>();
            return copy;
        }
    }
}
