/*
 * Checks how the game picks and applies its language. It covers the system culture on first start,
 * the settings' language picker, a locale saved under SelectedLocale, and Chinese, where the title
 * font changes too. Title shows a popup, runs one frame so its components start, and returns the
 * popup's Title text. Parsing feeds ParseStrings a gettext-style text of msgctxt, msgid and msgstr
 * entries.
 */
using System.Globalization;
using TMPro;
using UnityEngine;
using Xunit;

public class LocalizationTests : GameTest {
    static TextMeshProUGUI Title(string popup) {
        Find<PopupView>("Room/Popups/" + popup).Show();
        Engine.Frame();
        return Find<TextMeshProUGUI>("Room/Popups/" + popup + "/Title");
    }

    [Fact]
    public void FirstStart() {
        // The culture is restored in finally, so a failing assertion does not leave de-DE or ja-JP
        // set for later tests.
        CultureInfo c = CultureInfo.CurrentCulture;
        try {
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            StartRoom();
            Assert.Equal("Kauf fehlgeschlagen", Title("PurchaseFailed").text);
            // Engine.Reset does not clear PlayerPrefs. After it, under ja-JP, the same key gives
            // the English text.
            Engine.Reset();
            CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
            Assert.Equal("Purchase Failed", HDLocalization.GetString("PURCHASE_FAILED"));
        } finally {
            CultureInfo.CurrentCulture = c;
        }
    }

    [Fact]
    public void ChooseLanguage() {
        StartRoom();
        var s = Find<HDSettingsView>("Room/Popups/Settings");
        TextMeshProUGUI t = Title("Settings");
        s.OnLanguagePress();
        Engine.Frame();
        var l = Find<HDLangSelectView>("Room/Popups/LangSelect");
        // Picking fr closes the picker and retranslates both the Settings title already shown and
        // the PurchaseFailed title, which was never opened.
        l.OnLanguageSelected("fr");
        Assert.False(l.gameObject.activeSelf);
        Assert.Equal("Paramètres", t.text);
        Assert.Equal("Échec de l'achat", Find<TextMeshProUGUI>("Room/Popups/PurchaseFailed/Title").text);
        // The choice outlives Engine.Reset, which leaves PlayerPrefs alone, so lookups still give
        // French.
        Engine.Reset();
        Assert.Equal("Paramètres", HDLocalization.GetString("SETTINGS"));
        // An unknown locale is stored as the selected one, yet lookups fall back to the English
        // text.
        HDLocalization.UpdateLang("xx");
        Assert.Equal("xx", HDLocalization.GetSelectedLocale());
        Assert.Equal("Settings", HDLocalization.GetString("SETTINGS"));
    }

    [Fact]
    public void Text() {
        // A locale saved before StartRoom decides the language the room starts with.
        PlayerPrefs.SetString("SelectedLocale", "pt");
        StartRoom();
        TextMeshProUGUI t = Title("PurchaseFailed");
        Assert.Equal("Falha na Compra", t.text);
        var l = t.GetComponent<HDTextLocalization>();
        // SetText formats the key's text with its arguments (7 gives Nível 7) and looks up
        // ROOM_ITEMS keys in that domain's table. An unknown key is shown as it is.
        l.SetText("LEVEL_N", 7);
        Assert.Equal("Nível 7", t.text);
        l.SetText("Table", HDLocalization.Domain.ROOM_ITEMS);
        Assert.Equal("Mesa", t.text);
        l.SetText("NOPE");
        Assert.Equal("NOPE", t.text);
    }

    [Fact]
    public void Chinese() {
        PlayerPrefs.SetString("SelectedLocale", "cn");
        StartRoom();
        var t = Find<TextMeshProUGUI>("Room/Popups/PurchaseFailed/Title");
        // Keeps the font from before the popup is shown. The Chinese font replaces it, and
        // switching to de restores this same instance.
        TMP_FontAsset f = t.font;
        Title("PurchaseFailed");
        Assert.Equal("NotoSansSC-Bold SDF", t.font.name);
        HDLocalization.UpdateLang("de");
        Assert.Same(f, t.font);
    }

    [Fact]
    public void Parsing() {
        var h = HDLocalization.ParseStrings(@"msgctxt ""A""
msgid ""a""
msgstr ""x""
""y\nz""
msgctxt ""B""
msgid ""b""
msgstr """"
msgctxt ""A""
msgid ""a""
msgstr ""w""", "de");
        // A continuation line is appended to its msgstr, and \n becomes a newline, giving xy, a
        // newline and z. B, with an empty msgstr, is dropped and the second A is ignored, so one
        // entry keyed by context remains.
        Assert.Single(h);
        Assert.Equal("xy\nz", h["A"]);
        // Asset names are the locale alone for the default domain, and the locale plus _room_items
        // for ROOM_ITEMS.
        Assert.Equal("de", HDLocalization.GetAssetName("de"));
        Assert.Equal("de_room_items", HDLocalization.GetAssetName("de", HDLocalization.Domain.ROOM_ITEMS));
    }
}
