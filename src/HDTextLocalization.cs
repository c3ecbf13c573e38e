/*
 * Localizes a TextMeshPro label. Its text at the first Init is kept as a message ID and
 * translated, while SetText stores an already translated string that is shown as is. Before each
 * update, ValidateFont switches to a Chinese font, a matching material and scaled line spacing
 * when the locale becomes Chinese. For any other locale it restores the original font settings.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Events;
using System;

[RequireComponent(typeof(TextMeshProUGUI))]
[DisallowMultipleComponent]
public class HDTextLocalization : MonoBehaviour {

    private TextMeshProUGUI textBox;

    private TMP_FontAsset originalFont;
    private Material originalFontMaterial;
    private float originalLineSpacing;

    private string originalKey = "";
    private bool originalKeyIsMsgId = true;

    private string locale;
    private const string CHINESE_FONT = "NotoSansSC-Bold SDF";
    private static TMP_FontAsset chineseFont;

    protected void Awake() {
        Init();
    }

    private bool Init() {
        // Caches the original text and font settings once. The public methods call Init
        // themselves, so they also work before Awake.
        if (textBox == null) {
            textBox = GetComponent<TextMeshProUGUI>();
            originalKey = textBox.text;
            originalKeyIsMsgId = true;
            originalFont = textBox.font;
            originalFontMaterial = textBox.fontMaterial;
            originalLineSpacing = textBox.lineSpacing;
        }
        return textBox != null;
    }

    protected void Start() {
        UpdateTranslation();
    }

    public void UpdateTranslation() {
        if (Init()) {
            ValidateFont();
            textBox.text = originalKeyIsMsgId ? HDLocalization.GetString(originalKey) : originalKey;
        }
    }

    public void SetText(string value, params object[] args) {
        if (Init()) {
            originalKeyIsMsgId = false;
            originalKey = string.Format(HDLocalization.GetString(value), args);
            UpdateTranslation();
        }
    }
    public void SetText(string value, HDLocalization.Domain domain = HDLocalization.Domain.MAIN) {
        if (Init()) {
            originalKeyIsMsgId = false;
            originalKey = HDLocalization.GetString(value, domain);
            UpdateTranslation();
        }
    }

    private static TMP_FontAsset GetChineseFont() {
        if (chineseFont == null) {
            chineseFont = Resources.Load<TMP_FontAsset>(System.IO.Path.Combine("Fonts", CHINESE_FONT));
        }
        return chineseFont;
    }

    private void ValidateFont() {
        var currentLocale = HDLocalization.GetCurrentLocale();
        // The font is checked again only when the locale changes; a null or empty locale leaves
        // the current font in place.
        if (string.IsNullOrEmpty(currentLocale) || locale == currentLocale) return;
        locale = currentLocale;
        if (locale == HDLocalization.CHINESE && GetChineseFont() != null) {
            textBox.font = GetChineseFont();
            textBox.fontStyle = FontStyles.Normal;

            int originalNameIndex = originalFontMaterial.name.IndexOf(originalFont.name);
            if (originalNameIndex >= 0) {
                // Builds the material name. For example, font Foo SDF with material Foo SDF
                // Outline (Instance) leaves " Outline", which gets CHINESE_FONT in front and is
                // loaded from the Fonts resources folder.
                string newFontMaterial = originalFontMaterial.name.Remove(originalNameIndex, originalFont.name.Length);
                newFontMaterial = newFontMaterial.Replace(" (Instance)", "");
                newFontMaterial = CHINESE_FONT + newFontMaterial;
                if (!string.IsNullOrEmpty(newFontMaterial)) {
                    var material = Resources.Load<Material>(System.IO.Path.Combine("Fonts", newFontMaterial));
                    if (material != null) {
                        textBox.fontSharedMaterial = material;
                    }
                }
            }

            // Negative spacing is scaled by the ratio of line heights, so -10 with line heights of
            // 60 over 40 becomes -15. Zero or positive spacing is kept.
            textBox.lineSpacing = originalLineSpacing < 0 ? originalLineSpacing * chineseFont.fontInfo.LineHeight / originalFont.fontInfo.LineHeight : originalLineSpacing;
        } else {
            // Also reached for Chinese when the Chinese font fails to load; the cached originals
            // are restored.
            textBox.font = originalFont;
            textBox.fontMaterial = originalFontMaterial;
            textBox.lineSpacing = originalLineSpacing;
        }
    }

}
