// Stand-in for the Unity engine (UnityEngine.UI.Button): a tappable object; the host calls its
// handler directly.
namespace UnityEngine.UI {
    public class Button : MonoBehaviour {
    }
}
