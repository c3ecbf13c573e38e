/*
 * A serializable gem pack made of an amount, a price and a list of bundled boosters. The list
 * stays null when the constructor's boosters argument is omitted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public struct GemItemData {
    public int amount;
    public float price;
    public List<BoosterItemData> boosters;

    public GemItemData(int amount, float price, List<BoosterItemData> boosters = null) {
        this.amount = amount;
        this.price = price;
        this.boosters = boosters;
    }
}
