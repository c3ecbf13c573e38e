/*
 * Writes gem purchase attempts and coin purchases to the Unity log as space-separated key=value
 * text, and gives a player id that PlayerPrefs keeps once it is made.
 */
using System;
using UnityEngine;

public class StatsManager {
    const string UID_KEY = "uid";

    public void logAttemptPurchaseGems(int level, string itemTag, int amount, int priceCents) {
        Debug.Log("attempt_purchase_gems level=" + level + " item=" + itemTag + " amount=" + amount + " price=" + priceCents);
    }

    public void logPurchaseCoins(int level, string itemTag, int amount, int priceCents) {
        Debug.Log("purchase_coins level=" + level + " item=" + itemTag + " amount=" + amount + " price=" + priceCents);
    }

    /// <summary>
    /// The player's id, made on the first call and kept.
    /// </summary>
    public string getUIDView() {
        if (!PlayerPrefs.HasKey(UID_KEY)) {
            // Format "N" gives 32 hex digits without dashes.
            PlayerPrefs.SetString(UID_KEY, Guid.NewGuid().ToString("N"));
        }
        return PlayerPrefs.GetString(UID_KEY, "");
    }
}
