// Stand-in for TextMeshPro (TMPro.FontStyles).
namespace TMPro {
    public enum FontStyles {
        Normal = 0
    }
}
