// Stand-in for the Unity engine (UnityEngine.Networking.UnityWebRequestAsyncOperation): a coroutine
// that yields it resumes once the request has finished.
using System.Threading.Tasks;

namespace UnityEngine.Networking {
    public class UnityWebRequestAsyncOperation : YieldInstruction {
        readonly Task task;

        internal UnityWebRequestAsyncOperation(Task task) {
            this.task = task;
        }

        public bool isDone { get { return task.IsCompleted; } }
    }
}
