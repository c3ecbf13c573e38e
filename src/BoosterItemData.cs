/*
 * A serializable value that pairs a booster type with a booster count and a gem amount. The
 * constructor defaults to one booster and zero gems.
 */
using System;
using UnityEngine;

[Serializable]
public struct BoosterItemData {
    public BoosterType boosterType;
    public int boosterAmount;
    public int gemAmount;

    public BoosterItemData(BoosterType boosterType, int boosterAmount = 1, int gemAmount = 0) {
        this.boosterType = boosterType;
        this.boosterAmount = boosterAmount;
        this.gemAmount = gemAmount;
    }
}
