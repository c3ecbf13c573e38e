using UnityEngine;

public class PlayerGems : ObservationSubject {
    // Player.Coins reads and writes the same count.
    public const string KEY = "gems";

    int previousAmount;

    public PlayerGems() {
        previousAmount = GetAmount();
    }

    public int GetAmount() {
        return PlayerPrefs.GetInt(KEY, 0);
    }

    public int GetPreviousAmount() {
        return previousAmount;
    }

    public void Add(int amount) {
        previousAmount = GetAmount();
        PlayerPrefs.SetInt(KEY, previousAmount + amount);
        Notify();
    }

    public void Spend(int amount) {
        Add(-amount);
    }
}
