// Stand-in for the Unity engine (UnityEngine.Sprite): art is not drawn here.
namespace UnityEngine {
    public class Sprite : Object {
    }
}
