// Stand-in for TextMeshPro (TMPro.TMP_FontAsset): a named font with its line height and material.
using UnityEngine;

namespace TMPro {
    public class TMP_FontAsset : Object {
        internal static readonly TMP_FontAsset defaultFontAsset = new TMP_FontAsset {
            name = "LiberationSans SDF",
            material = new Material { name = "LiberationSans SDF Material" }
        };

        public FaceInfo fontInfo { get; } = new FaceInfo();
        internal Material material { get; set; }
    }
}
