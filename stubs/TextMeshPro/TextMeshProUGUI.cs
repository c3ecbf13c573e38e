// Stand-in for TextMeshPro (TMPro.TextMeshProUGUI): a text component holding its text and font
// settings; it starts with the default font asset and its material, as TextMeshPro does.
using UnityEngine;

namespace TMPro {
    public class TextMeshProUGUI : MonoBehaviour {
        public string text { get; set; } = "";
        public TMP_FontAsset font { get; set; } = TMP_FontAsset.defaultFontAsset;
        public Material fontMaterial { get; set; } = TMP_FontAsset.defaultFontAsset.material;
        public Material fontSharedMaterial { get { return fontMaterial; } set { fontMaterial = value; } }
        public float lineSpacing { get; set; }
        public FontStyles fontStyle { get; set; }

        public void SetText(string text) {
            this.text = text;
        }
    }
}
