// Stand-in for the Unity engine (UnityEngine.UI.ScrollRect): the vertical scroll position (1 top, 0 bottom).
namespace UnityEngine.UI {
    public class ScrollRect : MonoBehaviour {
        public float verticalNormalizedPosition { get; set; } = 1f;
    }
}
