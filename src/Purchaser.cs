using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Buys packs from the billing store and tells the pack's view how it went.
/// </summary>
public class Purchaser : MonoBehaviour {
    readonly Dictionary<string, GemItemView> views = new Dictionary<string, GemItemView>();

    public void AddToDictionary(string productID, GemItemView view) {
        views[productID] = view;
    }

    public void BuyConsumable(string productID) {
        if (BillingStore.Purchase(productID)) {
            views[productID].OnPurchasedSucceeded();
        } else {
            views[productID].OnPurchaseFailed();
        }
    }
}
