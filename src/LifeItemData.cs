/*
 * A serializable life pack that pairs an amount with its gem cost.
 */
using System;
using UnityEngine;

[Serializable]
public struct LifeItemData {
    public int amount;
    public int gemAmount;

    public LifeItemData(int amount, int gemAmount) {
        this.amount = amount;
        this.gemAmount = gemAmount;
    }
}
