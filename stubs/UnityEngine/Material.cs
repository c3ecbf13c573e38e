// Stand-in for the Unity engine (UnityEngine.Material): a named material, nothing is drawn.
namespace UnityEngine {
    public class Material : Object {
    }
}
