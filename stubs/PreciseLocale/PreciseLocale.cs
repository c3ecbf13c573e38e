// Stand-in for the PreciseLocale device plugin: reads the region from the machine's culture
// (LANG=de_DE.UTF-8 gives "DE"; a culture without a region gives "").
using System.Globalization;

public static class PreciseLocale {
    public static string GetRegion() {
        string name = CultureInfo.CurrentCulture.Name;
        int dash = name.LastIndexOf('-');
        return dash < 0 ? string.Empty : name.Substring(dash + 1).ToUpperInvariant();
    }
}
