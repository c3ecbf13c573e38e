// Stand-in for the Unity engine (UnityEngine.Light): only whether it is on.
namespace UnityEngine {
    public class Light : Behaviour {
    }
}
