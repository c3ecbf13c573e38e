// Stand-in for the Unity engine (UnityEngine.YieldInstruction): what a coroutine may yield.
namespace UnityEngine {
    public class YieldInstruction {
    }
}
