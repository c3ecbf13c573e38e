// Stand-in for the Unity engine (UnityEngine.WaitForSeconds): resumes a coroutine once that much
// game time has passed.
namespace UnityEngine {
    public sealed class WaitForSeconds : YieldInstruction {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }
}
