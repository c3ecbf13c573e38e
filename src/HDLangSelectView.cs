/// <summary>
/// Language popup: each language button passes its locale (en, pt, cn, de, fr).
/// </summary>
public class HDLangSelectView : PopupView {
    public void OnLanguageSelected(string locale) {
        HDLocalization.UpdateLang(locale);
        OnCancel();
    }
}
