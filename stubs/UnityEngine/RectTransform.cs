// Stand-in for the Unity engine (UnityEngine.RectTransform): a transform with a size.
namespace UnityEngine {
    public class RectTransform : Transform {
        public Rect rect { get; set; }
    }
}
