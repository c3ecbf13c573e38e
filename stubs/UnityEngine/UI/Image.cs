// Stand-in for the Unity engine (UnityEngine.UI.Image): colour, sprite and whether it catches taps.
namespace UnityEngine.UI {
    public class Image : MonoBehaviour {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public Sprite sprite { get; set; }
        public bool raycastTarget { get; set; }
    }
}
