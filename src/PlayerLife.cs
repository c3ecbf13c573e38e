using UnityEngine;

public class PlayerLife : ObservationSubject {
    // Player.Lives reads and writes the same count.
    public const string KEY = "lives";
    public const int MAX = 5;

    public int GetCount() {
        return PlayerPrefs.GetInt(KEY, MAX);
    }

    public void Add(int amount) {
        PlayerPrefs.SetInt(KEY, GetCount() + amount);
        Notify();
    }
}
