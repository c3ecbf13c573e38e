// Stand-in for the Unity engine (UnityEngine.Coroutine): one running IEnumerator and what it waits
// for: null or WaitForEndOfFrame (the next frame), WaitForSeconds, a web request or another coroutine.
using System.Collections;

namespace UnityEngine {
    public class Coroutine : YieldInstruction {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        float resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready() {
            object waiting = routine.Current;
            if (waiting is WaitForSeconds) {
                return Time.time >= resumeTime;
            }
            if (waiting is Networking.UnityWebRequestAsyncOperation operation) {
                return operation.isDone;
            }
            if (waiting is Coroutine other) {
                return other.done;
            }
            return true;
        }

        internal void Step() {
            if (owner == null || !owner.gameObject.activeInHierarchy) {
                done = true;
            }
            if (!done && !routine.MoveNext()) {
                done = true;
            }
            if (!done && routine.Current is WaitForSeconds wait) {
                resumeTime = Time.time + wait.seconds;
            }
        }
    }
}
