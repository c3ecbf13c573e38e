using UnityEngine;

public class PlayerBoosterAsset {
    const string KEY_PREFIX = "booster-";

    public int GetCount(BoosterType boosterType) {
        return PlayerPrefs.GetInt(KEY_PREFIX + boosterType, 0);
    }

    public void Add(BoosterType boosterType, int amount) {
        PlayerPrefs.SetInt(KEY_PREFIX + boosterType, GetCount(boosterType) + amount);
    }
}
