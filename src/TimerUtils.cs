using System;
using UnityEngine;

/// <summary>
/// Named timers; each keeps its end time (UTC ticks) in PlayerPrefs under its name.
/// </summary>
public static class TimerUtils {
    public static void AddTimeToTimer(int minutes, string key) {
        DateTime end = GetEndTime(key);
        if (end < DateTime.UtcNow) {
            end = DateTime.UtcNow;
        }
        PlayerPrefs.SetString(key, end.AddMinutes(minutes).Ticks.ToString());
    }

    public static bool IsTimerRunning(string key) {
        return GetEndTime(key) > DateTime.UtcNow;
    }

    static DateTime GetEndTime(string key) {
        return new DateTime(long.Parse(PlayerPrefs.GetString(key, "0")), DateTimeKind.Utc);
    }
}
