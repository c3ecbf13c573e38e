// Stand-in for TextMeshPro (TMPro.FaceInfo): the font's line height.
namespace TMPro {
    public class FaceInfo {
        public float LineHeight = 1f;
    }
}
