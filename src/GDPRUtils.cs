using System;
using UnityEngine;

public static class GDPRUtils {
    static readonly string[] EU_COUNTRIES = {
        "AT", "BE", "BG", "HR", "CY", "CZ", "DK", "EE", "FI", "FR", "DE", "GR", "HU", "IE",
        "IT", "LV", "LT", "LU", "MT", "NL", "PL", "PT", "RO", "SK", "SI", "ES", "SE"
    };

    public static bool IsEUCountry() {
        return Array.IndexOf(EU_COUNTRIES, PreciseLocale.GetRegion()) >= 0;
    }

    public static bool IsNORateUse() {
        return PlayerPrefs.GetInt(HDRateUsUtil.RATED_KEY, 0) == 1;
    }
}
