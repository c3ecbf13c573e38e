using UnityEngine;

public static class HDRateUsUtil {
    public const string RATED_KEY = "rate-us-rated";

    public static void RateUsMe() {
        Application.OpenURL("http://store.example/apps/hc/");
        PlayerPrefs.SetInt(RATED_KEY, 1);
    }
}
