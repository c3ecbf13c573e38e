/*
 * Loads translated strings from gettext-style text assets in Resources and serves them by key
 * through a lazily created singleton that persists across scenes. Initialize picks a locale from
 * the saved choice or the device region, and SetLocale loads each Domain's asset for it into
 * per-domain tables, falling back to English when none load. ParseStrings turns the asset text
 * into key-value pairs, and GetString looks keys up, returning the key itself when no translation
 * exists. UpdateLang saves a new choice, reloads, and asks each HDTextLocalization to refresh.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;

using UnityEngine;

/// <summary>
/// Localization Creation Script.
/// </summary>
public class HDLocalization : MonoBehaviour
{
    // Constants
    public const string CHINESE = "cn";

    public const string ENGLISH = "en";
    const string DEFAULT_LOCALE = "en"; // язык по умолчанию, если не выбран другой

    /// <summary>
    /// Created lazily on the first GetString or GetCurrentLocale; UpdateLang does nothing until
    /// then.
    /// </summary>
    static HDLocalization instance;

    /// <summary>
    /// Maps each Domain to a Hashtable from key to translated text; a domain whose asset is missing
    /// or empty has no entry.
    /// </summary>
    private Hashtable domains;

    static bool Initialize()
    {

        if (instance == null)
        {
            GameObject go = new GameObject("Localization");
            DontDestroyOnLoad(go);

            instance = go.AddComponent<HDLocalization>();

            string strLocale = instance.currentLocale;

            // переключатель языка. проверяем сначала выставлен ли переключатель.

            if (PlayerPrefs.HasKey("SelectedLocale"))
            {
                strLocale = instance.SelectedLocale;
            }
            else
            {
                // With no saved choice, the lower-cased device region code is used as the locale;
                // if no asset matches it, SetLocale falls back to the default.
                strLocale = PreciseLocale.GetRegion().ToLower();
            }
            instance.SetLocale(strLocale);


        }
        return (instance != null);
    }

    /// <summary>
    /// Обновление языка
    /// </summary>
    /// <param name="locale"></param>
    public static void UpdateLang(string locale)
    {
        if(instance !=null)
        {
            instance.SelectedLocale = locale;
            instance.SetLocale(locale);

            // Запросить обновление текса у элементов
            HDTextLocalization[] localizationObjects = Resources.FindObjectsOfTypeAll<HDTextLocalization>();
            if (localizationObjects != null && localizationObjects.Length > 0)
            {
                foreach (HDTextLocalization localizationObject in localizationObjects)
                {
                    localizationObject.UpdateTranslation();
                }
            }
        }
    }

    


    /// <summary>
    /// Sets the current and stored locale to that specified.
    /// </summary>

    private void SetLocale(string locale)
    {
        // The fallback load's result is not checked, so if even the default assets are missing,
        // domains stays empty and every GetString returns its key.
        if (LoadLocaleStrings(locale))
        {
            // Success.
            currentLocale = locale;
        }
        else
        {
            // Set to default.
            LoadLocaleStrings(currentLocale = DEFAULT_LOCALE);
        }
    }

    /// <summary>
    /// Loads translations for all domains.
    /// </summary>

    private bool LoadLocaleStrings(string locale)
    {
        // The table is replaced before loading, so a failed load leaves it empty rather than
        // holding the previous locale; success means at least one domain produced strings.
        domains = new Hashtable();
        Hashtable strings;
        foreach (Domain domain in Enum.GetValues(typeof(Domain)))
        {
            strings = LoadDomainStrings(locale, domain);
            if (strings != null && strings.Count > 0)
                domains.Add(domain, strings);
        }
        return (domains.Count > 0);
    }

    /// <summary>
    /// Returns the name of the asset based on the locale and domain.
    /// </summary>

    public static string GetAssetName(string locale, Domain domain = Domain.MAIN)
    {
        // MAIN uses the bare locale and other domains append the lower-cased enum name, e.g. "de"
        // with ROOM_ITEMS gives "de_room_items".
        string name = locale;
        if (domain != Domain.MAIN)
        {
            string domainName = Enum.GetName(typeof(Domain), domain);
            name += "_" + domainName.ToLower();
        }

        return name;
    }

    /// <summary>
    /// Loads the localization strings for the specified locale and domain.
    /// </summary>
    /// <remarks>Returns null if the load was unsuccessful.</remarks>

    private Hashtable LoadDomainStrings(string locale, Domain domain = Domain.MAIN)
    {
        Hashtable strings = null;

        // Compose the asset name.
        string assetName = GetAssetName(locale, domain);

        // Resolves to a Resources path under Localization such as _local_de_room_items;
        // Resources.Load returns null when no such TextAsset exists.
        string resource = System.IO.Path.Combine("Localization", string.Format("_local_{0}", assetName));
        TextAsset text = Resources.Load<TextAsset>(resource);

        if (text == null)
        {
            Debug.LogFormat("[HDLocalization] {0} file not found.", resource);
        }
        else
        {
            Debug.LogFormat("[HDLocalization] loading: {0}", resource);
            strings = HDLocalization.ParseStrings(text.text, locale);
        }
        return strings;
    }


    // Parsing


    public static Hashtable ParseStrings(string text, string locale)
    {
        // Entries are keyed by the msgctxt text, not the msgid, and valued by the msgstr text.
        Hashtable ret = new Hashtable();
        using (StringReader reader = new StringReader(text))
        {
            string id = null;
            string context = null;
            string str = null;
            MsgField field = MsgField.UNKNOWN;

            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                if (!string.IsNullOrEmpty(line) && !line.StartsWith("#"))
                {
                    // Check to see if a new field is being defined.
                    if (line.StartsWith("msgctxt"))
                    {
                        // A new msgctxt or msgid first flushes the pending context and string, so
                        // a block is stored when the next one starts; the flush at a msgid that
                        // follows a msgctxt finds str empty and stores nothing.
                        SetString(context, str, ret, locale);
                        str = string.Empty;
                        field = MsgField.CONTEXT;
                        context = string.Empty;
                    }
                    else if (line.StartsWith("msgid"))
                    {
                        SetString(context, str, ret, locale);
                        str = string.Empty;
                        field = MsgField.ID;
                        id = string.Empty;
                    }
                    else if (line.StartsWith("msgstr"))
                    {
                        field = MsgField.STRING;
                        str = string.Empty;
                    }

                    // Continue parsing field data.
                    if (field == MsgField.ID)
                    {
                        id += ExtractQuotedString(line);
                    }
                    else if (field == MsgField.STRING)
                    {
                        str += ExtractQuotedString(line);
                    }
                    else if (field == MsgField.CONTEXT)
                    {
                        context += ExtractQuotedString(line);
                    }
                }
            }

            SetString(context, str, ret, locale);
            reader.Close();
        }
        return ret;
    }

    public static string ExtractQuotedString(string line)
    {
        string text = string.Empty;
        if (!string.IsNullOrEmpty(line))
        {
            // Takes the text between the first and last double quote, so escaped quotes inside
            // stay as written, e.g. msgstr "a \"b\"" gives a \"b\"; with fewer than two quotes or
            // nothing between them it returns empty.
            int first = line.IndexOf("\"");
            int last = line.LastIndexOf("\"");
            if (first >= 0 && first + 1 < last)
            {
                text = line.Substring(first + 1, last - first - 1);
            }
        }
        return text;
    }

    private static bool SetString(string key, string value, Hashtable strings, string locale)
    {
        bool isNewKey = false;
        // A null or empty key or value is dropped, so an empty msgstr leaves no entry and
        // GetString falls back to the key.
        if (strings != null && !string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
        {
            // Turns the two-character sequence backslash-n into a real newline in both key and
            // value; on a duplicate key the first value is kept.
            string dictKey = key.Replace("\\n", "\n");
            string dictVal = value.Replace("\\n", "\n");
            if ((isNewKey = !strings.ContainsKey(dictKey)) == true)
            {
                strings.Add(dictKey, dictVal);
            }
            else
            {
                Debug.LogWarningFormat("[HDLocalization] duplicate ({0}): \"{1}\"", locale, key);
            }
        }
        return isNewKey;
    }

    public static string GetString(string key, Domain domain = Domain.MAIN)
    {
        string ret = string.Empty;
        // The first call creates the singleton and loads the current locale's strings.
        if (Initialize())
        {
            bool found = false;
            if (!string.IsNullOrEmpty(key) && instance.domains != null && instance.domains.ContainsKey(domain))
            {
                Hashtable strings = instance.domains[domain] as Hashtable;
                found = strings != null && strings.ContainsKey(key);
                if (found)
                {
                    ret = (string)strings[key];
                }
            }
            // A miss, including a null or empty key, returns the key unchanged and logs a warning,
            // so untranslated text shows its key.
            if (!found)
            {
                ret = key;
                Debug.LogWarningFormat("[HDLocalization] no translation ({0}): \"{1}\"", instance.currentLocale, key);
            }
        }
        return ret;
    }

    private string currentLocale = DEFAULT_LOCALE; // We start off in English by default.
    public static readonly string[] Locales = new string[] {
        "pt", // Put all the available locales in here.
        "cn",
        "de",
        "fr"
        };

    /// <summary>
    /// Returns the selected language.
    /// </summary>
    public string SelectedLocale
    {
        get
        {
            // Reads the saved choice from PlayerPrefs, giving the default locale when none is
            // saved; the setter writes it back under the same key.
            return PlayerPrefs.GetString("SelectedLocale", DEFAULT_LOCALE);
        }

        set
        {
            PlayerPrefs.SetString("SelectedLocale", value);
        }
    }
    /// <summary>
    /// Dereferences instance, so GetString or GetCurrentLocale must have run first to create it.
    /// </summary>
    public static string GetSelectedLocale() { return instance.SelectedLocale; }


    /// <summary>
    /// Returns the current locale.
    /// </summary>
    /// 
    public static string GetCurrentLocale()
    {
        if (!Initialize())
            return string.Empty;
        return instance.currentLocale;
    }

    public enum Domain
    {
        MAIN = 0,
        ROOM_ITEMS = 1,
    }

    public enum MsgField
    {
        UNKNOWN = 0,
        CONTEXT = 1,
        ID = 2,
        STRING = 3,
    }
}
