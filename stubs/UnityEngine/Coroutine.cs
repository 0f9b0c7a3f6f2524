// Stand-in for Unity's Coroutine: a routine that resumes after its WaitForSeconds in game time, or on the next step.
using System.Collections;

namespace UnityEngine {

    public sealed class Coroutine {

        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal double due;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Next() {
            if (!owner || !routine.MoveNext()) {
                Engine.coroutines.Remove(this);
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            due = Engine.time + (wait != null ? wait.seconds : Time.deltaTime);
        }
    }
}
