// Stand-in for the Unity engine (UnityEngine.WaitForEndOfFrame): resumes a coroutine on the next frame.
namespace UnityEngine {
    public sealed class WaitForEndOfFrame : YieldInstruction {
    }
}
