/*
 * Sells one consumable product from a shop entry and grants its rewards. At start the view
 * registers itself with the purchaser under its product ID. Selecting it shows a busy shroud and
 * starts the purchase. Two public handlers deal with success or failure, and both hide the shroud
 * again. On success it builds a gem item record, adds boosters depending on pack and tag, and
 * passes the record to the gem purchase command. Attempts and successes are both logged with the
 * price in hundredths.
 */
using DG.Tweening;
using Facebook.Unity;
using HyperCasual.Player;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GemItemView : View {
    public enum ItemTag {
        IP_01,
        IP_02,
        IP_03,
        IP_04,
        IP_05,
        IP_06,
        IP_07,
        IP_S_01,
        IP_S_02,
        IP_S_03
    }

    public enum Pack {
        NONE,
        SPECIAL_DEAL,
        SPETIAL_DEAL_ONE,
        HI_PACK
    }

    public GameObject gBusyShroud;
    public Purchaser purchaser;
    public TextMeshProUGUI txtGemAmount;
    public TextMeshProUGUI txtPrice;
    public int amount;
    public float price;
    public Pack pack;
    public ItemTag itemTag;
    public string productID;

    [Inject] public Player player { get; set; }
    [Inject] public PopupCommand popupCommand { get; set; }
    [Inject] public GemPurchaseCommand gemPurchaseCommand { get; set; }
    [Inject] public StatsManager statsManager { get; set; }

    protected override void Start() {
        purchaser.AddToDictionary(productID, this);
    }

    public void OnItemSelected() {
        gBusyShroud.SetActive(true);
        purchaser.BuyConsumable(productID);
        // The price is logged as a rounded integer in hundredths, so 1.99 becomes 199.
        statsManager.logAttemptPurchaseGems(player.LastPlayedLevelNumber, itemTag.ToString(), amount, Mathf.RoundToInt(price * 100f));
    }

    public void OnPurchasedSucceeded() {
        gBusyShroud.SetActive(false);
        // Boosters start as null, and only the two deal packs fill them in, so NONE and HI_PACK
        // send gems with a null booster list.
        GemItemData itemData = new GemItemData(amount, price, null);
        if (pack == Pack.SPECIAL_DEAL) {
            // IP_S_03 gets 3 hammers and 2 brushes, and every other tag in this pack gets one of
            // each.
            if (itemTag == ItemTag.IP_S_03) {
                itemData.boosters = new List<BoosterItemData>();
                itemData.boosters.Add(new BoosterItemData(BoosterType.HUMMER, 3, 0));
                itemData.boosters.Add(new BoosterItemData(BoosterType.BRUSH, 2, 0));
            }
            else {
                itemData.boosters = new List<BoosterItemData>();
                itemData.boosters.Add(new BoosterItemData(BoosterType.HUMMER, 1, 0));
                itemData.boosters.Add(new BoosterItemData(BoosterType.BRUSH, 1, 0));
            }
        }
        else if(pack == Pack.SPETIAL_DEAL_ONE) {
            // This pack adds two hammers, extends the infinite-life timer by 120 and refills lives
            // to max. It then asks the room root to re-check infinite life and the special offer.
            itemData.boosters = new List<BoosterItemData>();
            itemData.boosters.Add(new BoosterItemData(BoosterType.HUMMER, 2, 0));
            TimerUtils.AddTimeToTimer(120, "infinite-life-expired");
            Player.SetSPStatus(1);
            player.Lives = PlayerLife.MAX;
            HDRoomRoot.instance.CheckInfiniteLifeEx();
            HDRoomRoot.instance.CheckAndShowSP();
        }

        gemPurchaseCommand.Execute(itemData);
        
        // Analytic
        statsManager.logPurchaseCoins(player.LastPlayedLevelNumber, itemTag.ToString(), amount, Mathf.RoundToInt(price * 100f));
    }

    /// <summary>
    /// Hides the shroud without logging or opening a popup.
    /// </summary>
    public void TurnOffSroud() {
        gBusyShroud.SetActive(false);
    }

    public void OnPurchaseFailed() {
        gBusyShroud.SetActive(false);
        popupCommand.Open(PopupType.PURCHASE_FAILED, null);
    }
}
