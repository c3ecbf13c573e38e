/*
 * Checks the room's gem economy from the item views down to the stored state: gem packs paid
 * through BillingStore, the HUD gem meter's count-up, lives bought with gems, the life refill
 * timer, the infinite-life timer and pre-level boosters. Every test but the timer one calls
 * StartRoom first. Views are reached by their scene path, and game state through the room
 * context's injection binder (Get). Engine.Frame and Engine.Run drive the stub player loop, so
 * pending Start calls, coroutines and tweens have run before each assertion.
 */
using System;
using System.Threading;
using HyperCasual.Boosters;
using HyperCasual.Player;
using TMPro;
using UnityEngine;
using Xunit;

public class EconomyTests : GameTest {
    /// <summary>
    /// Path prefix of the gem shop's scroll content, which holds the item views Pack1, Deal,
    /// DealOne and Lives used below.
    /// </summary>
    const string S = "Room/Popups/GemShop/Scroll/";

    /// <summary>
    /// Resolves a game-state object from the injection binder of the running room's context, so
    /// every caller here has started a room first.
    /// </summary>
    static T Get<T>() {
        return ((HDContext)HDRoomRoot.instance.context).injectionBinder.GetInstance<T>();
    }

    /// <summary>
    /// Reads the object's own activeSelf flag, not activeInHierarchy, so it tells whether the code
    /// switched that object on, whatever its parents are.
    /// </summary>
    static bool On(string path) {
        return RoomScene.Find(path).activeSelf;
    }

    /// <summary>
    /// Show's argument is the gem amount the shop displays (PopupTests.GemShop reads 120 back from
    /// txtAmount). The frame lets the components woken by the show run Start.
    /// </summary>
    static void OpenShop() {
        Find<GemShopView>("Room/Popups/GemShop").Show(0);
        Engine.Frame();
    }

    [Fact]
    public void GemPack() {
        StartRoom();
        var p = Find<GemItemView>(S + "Pack1");
        p.pack = GemItemView.Pack.SPECIAL_DEAL;
        p.itemTag = GemItemView.ItemTag.IP_S_03;
        p.productID = "gems.ip_s_03";
        OpenShop();
        var d = Find<GemItemView>(S + "Deal");
        // No payment is approved yet, so this selection fails: the busy shroud is hidden again and
        // the PurchaseFailed popup is shown.
        d.OnItemSelected();
        Assert.False(d.gBusyShroud.activeSelf);
        Assert.True(On("Room/Popups/PurchaseFailed"));
        var b = Get<PlayerBoosterAsset>();
        var g = Get<PlayerGems>();
        // Approves the deal's product before the second try; Pack1 and DealOne each get their own
        // approval below.
        BillingStore.ApprovePayment(d.productID);
        // The purchase is expected to report both an attempt and a completed purchase at price 499
        // in the text Output returns. It should also grant 500 gems, one hammer and one brush.
        string o = Output(d.OnItemSelected);
        Assert.Matches("attempt_purchase_gems .*price=499", o);
        Assert.Matches("purchase_coins .*price=499", o);
        Assert.Equal(500, g.GetAmount());
        Assert.Equal((1, 1), (b.GetCount(BoosterType.HUMMER), b.GetCount(BoosterType.BRUSH)));
        BillingStore.ApprovePayment(p.productID);
        p.OnItemSelected();
        // Pack1 adds three hammers and two brushes on top of the deal: 1 + 3 = 4 and 1 + 2 = 3.
        Assert.Equal((4, 3), (b.GetCount(BoosterType.HUMMER), b.GetCount(BoosterType.BRUSH)));
        // With 2 lives and the infinite-life marker off, DealOne's effect on lives and on the
        // timer becomes visible.
        Get<Player>().Lives = 2;
        Assert.False(On("Room/InfiniteLife"));
        var one = Find<GemItemView>(S + "DealOne");
        BillingStore.ApprovePayment(one.productID);
        one.OnItemSelected();
        // DealOne adds 1100 gems (500 to 1600) and two hammers (4 to 6), and refills lives to 5.
        // It makes Player.GetSPStatus return 1 and starts the infinite-life timer. It also shows
        // InfiniteLife, while SpecialPack stays off.
        Assert.Equal(1600, g.GetAmount());
        Assert.Equal(6, b.GetCount(BoosterType.HUMMER));
        Assert.Equal(5, Get<Player>().Lives);
        Assert.Equal(1, Player.GetSPStatus());
        Assert.True(TimerUtils.IsTimerRunning("infinite-life-expired"));
        Assert.True(On("Room/InfiniteLife"));
        Assert.False(On("Room/SpecialPack"));
    }

    [Fact]
    public void GemMeter() {
        StartRoom();
        var m = Find<GemMeterView>("Room/HUD/GemMeter");
        var t = Find<TextMeshProUGUI>("Room/HUD/GemMeter/Meter/Amount");
        var g = Get<PlayerGems>();
        // Add alone leaves the text at 0 even after a second of frames; the count-up waits for
        // ExecutePendingAnimationIfAny.
        Assert.Equal("0", t.text);
        g.Add(30);
        Engine.Run(1);
        Assert.Equal("0", t.text);
        m.ExecutePendingAnimationIfAny();
        Engine.Run(1);
        // One second in, the count-up is strictly between 0 and 30. Two seconds later it has ended
        // at 30, so it lasts more than one second and at most three.
        Assert.InRange(int.Parse(t.text), 1, 29);
        Engine.Run(2);
        Assert.Equal("30", t.text);
        // A decrease shows at once, with no animation: 30 − 5 = 25.
        g.Spend(5);
        Assert.Equal("25", t.text);
        // A decrease drops a pending or running count-up.
        g.Add(10);
        // Pending case: after the spend the text reads 25 + 10 − 5 = 30, and the later animation
        // call changes nothing.
        g.Spend(5);
        m.ExecutePendingAnimationIfAny();
        Engine.Run(3);
        Assert.Equal("30", t.text);
        // Running case: a count-up from 30 toward 40 is one second in when 5 is spent, and the
        // text settles at 40 − 5 = 35.
        g.Add(10);
        m.ExecutePendingAnimationIfAny();
        Engine.Run(1);
        g.Spend(5);
        Engine.Run(2);
        Assert.Equal("35", t.text);
        // SetVisible(false) hides both the icon and the meter; SetVisible() with no argument shows
        // both again.
        m.SetVisible(false);
        Assert.False(On("Room/HUD/GemMeter/Icon") || On("Room/HUD/GemMeter/Meter"));
        m.SetVisible();
        Assert.True(On("Room/HUD/GemMeter/Icon") && On("Room/HUD/GemMeter/Meter"));
    }

    [Fact]
    public void LifeItem() {
        StartRoom();
        // Starting from 60 gems and 0 lives, each selection below costs 30 gems and gives 3 lives.
        Get<PlayerGems>().Add(60);
        Get<Player>().Lives = 0;
        OpenShop();
        var v = Find<LifeItemView>(S + "Lives");
        Assert.Equal(("x 3", "30"), (v.txtLifeAmount.text, v.txtGemAmount.text));
        v.OnItemSelected();
        Assert.Equal((30, 3), (Get<PlayerGems>().GetAmount(), Get<PlayerLife>().GetCount()));
        // The second selection spends the last 30 gems. The third, with 0 gems, changes neither
        // count, so the result is 0 gems and 6 lives.
        v.OnItemSelected();
        v.OnItemSelected();
        Assert.Equal((0, 6), (Get<PlayerGems>().GetAmount(), Get<PlayerLife>().GetCount()));
    }

    [Fact]
    public void LifeMeter() {
        StartRoom();
        var tm = Get<PlayerLifeTimer>();
        var t = Find<TextMeshProUGUI>("Room/HUD/LifeMeter/Time");
        Get<Player>().Lives = 3;
        // The refill started 1795 s ago with 3 lives. Against an 1800 s period that leaves 5 s,
        // shown as 00:05, or 00:06 with a second of slack.
        tm.Start(3, DateTime.Now.AddSeconds(-1795));
        Assert.Matches("^00:0[56]$", t.text);
        // At 3 + 2 = 5 lives the timer text is empty once frames have run.
        Get<PlayerLife>().Add(2);
        Engine.Run(2);
        Assert.Equal("", t.text);
        Get<Player>().Lives = 3;
        // Started 1800.5 s ago, the period has already ended, so the text reads 00:00.
        tm.Start(3, DateTime.Now.AddSeconds(-1800.5));
        Assert.Equal("00:00", t.text);
        // Engine.Run only moves Time.time, so the real sleep is what moves DateTime.Now on.
        // Afterwards one life has been added (3 to 4), and a new 30-minute period shows 30:00 or
        // 30:01.
        Thread.Sleep(600);
        Engine.Run(1.1f);
        Assert.Equal(4, Get<PlayerLife>().GetCount());
        Assert.Matches("^30:0[01]$", t.text);
    }

    [Fact]
    public void TimerAddsFromLaterOfEndAndNow() {
        // Runs without a room: the end time is read from PlayerPrefs under this key, as UTC ticks
        // stored in a string.
        const string k = "infinite-life-expired";
        // Two adds of 120 leave 239 to 240 minutes, so the second add counts from the first end
        // time. Counting from now would leave about 120.
        TimerUtils.AddTimeToTimer(120, k);
        TimerUtils.AddTimeToTimer(120, k);
        TimeSpan left = new DateTime(long.Parse(PlayerPrefs.GetString(k))) - DateTime.UtcNow;
        Assert.InRange(left.TotalMinutes, 239, 240);
    }

    [Fact]
    public void PreLevelBooster() {
        StartRoom();
        var c = Get<PreLevelBoosterEnableCommand>();
        // Execute adds the booster to the player's pre-level list; the same call with false
        // removes it and leaves the list empty.
        c.Execute(BoosterType.BRUSH);
        Assert.Equal(new[] { BoosterType.BRUSH }, Get<Player>().PreLevelBoosterList);
        c.Execute(BoosterType.BRUSH, false);
        Assert.Empty(Get<Player>().PreLevelBoosterList);
    }
}
