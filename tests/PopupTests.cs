/*
 * Drives the room's popups and HUD menu through their button handlers and checks what they show,
 * switch and open. The settings tests cover audio toggles, Facebook connect with cloud-save sync,
 * support, store and privacy links, and items that depend on the culture. The other tests cover
 * the game menu animation, game info, the gem shop, the shared shroud's nested fades and the
 * data-found popup. Links are checked on the text Output returns for a handler, which is expected
 * to hold an OpenURL line. In sets CultureInfo.CurrentCulture for one block, because several
 * popups differ between en-US and de-DE.
 */
using System;
using System.Globalization;
using System.Reflection;
using CloudDatabase;
using HyperCasual.Player;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class PopupTests : GameTest {
    /// <summary>
    /// Path prefixes for the popups, the settings popup and the HUD game menu.
    /// </summary>
    const string P = "Room/Popups/", S = P + "Settings/", M = "Room/HUD/GameMenu/";
    /// <summary>
    /// Expected Output line for the privacy link, shared by the settings and game info checks.
    /// </summary>
    const string PRIVACY = "OpenURL http://studio.example/about/privacy-policy/";

    static T Get<T>() => ((HDContext)HDRoomRoot.instance.context).injectionBinder.GetInstance<T>();
    static bool On(string path) => RoomScene.Find(path).activeSelf;
    static string Text(string path) => Find<TextMeshProUGUI>(path).text;
    /// <summary>
    /// World position of a game-menu child, used to check where the menu animation leaves each
    /// button.
    /// </summary>
    static Vector3 Pos(string name) => RoomScene.Find(M + name).transform.position;
    /// <summary>
    /// Trimmed so that whitespace around the captured output does not take part in the comparison.
    /// </summary>
    static string Url(Action a) => Output(a).Trim();

    /// <summary>
    /// Runs the action under the given culture and restores the old one in finally, even when an
    /// assertion inside throws.
    /// </summary>
    static void In(string culture, Action a) {
        CultureInfo c = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        try {
            a();
        } finally {
            CultureInfo.CurrentCulture = c;
        }
    }

    /// <summary>
    /// Shows the settings popup and runs one frame, so its components have run Start before the
    /// test presses anything.
    /// </summary>
    static HDSettingsView Settings() {
        var s = Find<HDSettingsView>(P + "Settings");
        s.Show();
        Engine.Frame();
        return s;
    }

    [Fact]
    public void GameMenu() {
        // Each toggle's isOn follows its channel's muted flag. SFX starts on because
        // AudioSFX.muted was set, and turning SFX off and BGM on unmutes effects and mutes music.
        AudioSFX.muted = true;
        StartRoom();
        var m = Find<GameMenuView>("Room/HUD/GameMenu");
        Assert.True(Find<Toggle>(M + "SFX").isOn);
        Find<Toggle>(M + "SFX").isOn = false;
        Find<Toggle>(M + "BGM").isOn = true;
        Assert.True(!AudioSFX.muted && AudioBGM.muted);
        string[] buttons = { "SFX", "BGM", "Home" };
        // The first click opens the menu: the shroud shows at once, and after 0.3 s every button
        // sits at its anchor.
        m.OnSettingsClicked();
        Assert.True(On(M + "MenuShroud"));
        Engine.Run(0.3f);
        foreach (string b in buttons) {
            Assert.Equal(Pos(b + "Anchor"), Pos(b));
        }
        // The second click hides the shroud at once. Home stays active until the 0.3 s closing
        // animation has moved each button back onto Settings and switched it off.
        m.OnSettingsClicked();
        Assert.True(!On(M + "MenuShroud") && On(M + "Home"));
        Engine.Run(0.3f);
        foreach (string b in buttons) {
            Assert.Equal(Pos("Settings"), Pos(b));
            Assert.False(On(M + b));
        }
        // onHome is private, so reflection adds a listener to it. With a listener, Home invokes it
        // and does not quit; with the field set to null, Home sets Engine.quit.
        FieldInfo f = typeof(GameMenuView).GetField("onHome", BindingFlags.Instance | BindingFlags.NonPublic);
        int home = 0;
        ((UnityEvent)f.GetValue(m)).AddPersistentListener(() => home++);
        m.OnHomeButtonClicked();
        Assert.True(home == 1 && !Engine.quit);
        f.SetValue(m, null);
        m.OnHomeButtonClicked();
        Assert.True(Engine.quit);
        // SetEnabled(false) disables the Settings button.
        m.SetEnabled(false);
        Assert.False(Find<Button>(M + "Settings").enabled);
    }

    // First connect uploads; later connects offer the saved state (cancel keeps local, load restores and restarts).
    [Fact]
    public void SettingsFacebook() {
        StartRoom();
        var s = Settings();
        var p = Get<Player>();
        bool Fb(string c) => On(S + "FBConnect/" + c);
        p.LastPlayedLevelNumber = 9;
        p.Coins = 300;
        // The first press connects (Green) and turns background sync on; the second press shows
        // Red instead of Green.
        s.OnFBConnectionPress();
        Assert.True(Fb("Green") && !Fb("Yellow") && !Fb("Red") && HDFirebase.BackgroundSyncIsEnabled);
        s.OnFBConnectionPress();
        Assert.True(Fb("Red") && !Fb("Green"));
        // Local progress drops to level 2 with 5 coins and sync is off. The next connect then
        // finds the saved 9 and 300 and shows current and saved values side by side.
        p.LastPlayedLevelNumber = 2;
        p.Coins = 5;
        HDFirebase.BackgroundSyncIsEnabled = false;
        s.OnFBConnectionPress();
        var v = Find<HDSyncRequestPopupView>(P + "SyncRequest");
        Assert.True(On(P + "SyncRequest"));
        string q = P + "SyncRequest/";
        Assert.Equal("2 5 9 300", string.Join(" ", Text(q + "currentLevelText"), Text(q + "currentCoinsText"),
            Text(q + "loadingLevelText"), Text(q + "loadingCoinsText")));
        // Cancel closes the popup, turns sync back on and keeps the 5 local coins.
        v.OnCancel();
        Assert.True(!On(P + "SyncRequest") && HDFirebase.BackgroundSyncIsEnabled && p.Coins == 5);
        // Two presses disconnect and connect again, which reopens the popup; loading then brings
        // back level 9 and 300 coins.
        s.OnFBConnectionPress();
        s.OnFBConnectionPress();
        v.OnLoadPressed();
        Assert.True(p.LevelNumber == 9 && p.LastPlayedLevelNumber == 9 && p.Coins == 300);
        // After a frame the old settings view compares equal to null, the stub's rule for
        // destroyed objects, while a new view exists at the same path.
        Engine.Frame();
        Assert.True(s == null && Find<HDSettingsView>(P + "Settings") != null);
    }

    // Where the scene has no sync popup, Open gives null: no choice, background sync stays off.
    [Fact]
    public void NoSyncPopup() {
        StartRoom();
        // Logging in with the save callback stores a game state. Logging out makes the next press
        // a fresh connect, the point where SettingsFacebook saw the popup.
        FBLogin.PromptForLogin(HDFirebase.Instance.SaveCurrentGameState);
        Facebook.Unity.FB.LogOut();
        UnityEngine.Object.Destroy(RoomScene.Find(P + "SyncRequest"));
        Settings().OnFBConnectionPress();
        Assert.True(On(S + "FBConnect/Green") && !HDFirebase.BackgroundSyncIsEnabled);
    }

    [Fact]
    public void SettingsRest() {
        // With BGM muted before start, its settings toggle reads on; switching SFX on mutes
        // effects.
        AudioBGM.muted = true;
        StartRoom();
        In("en-US", () => {
            var s = Settings();
            Assert.True(Find<Toggle>(S + "BGM").isOn);
            Find<Toggle>(S + "SFX").isOn = true;
            // Under en-US the popup offers RateUs and hides DataCollection; under de-DE it is the
            // other way round.
            Assert.True(AudioSFX.muted && !On(S + "DataCollection") && On(S + "RateUs"));
            string id = Get<StatsManager>().getUIDView();
            // Under en-US the support mail subject carries the player ID from StatsManager. Under
            // de-DE it has no ID and ends in EU.
            Assert.Equal("OpenURL mailto:support@studio.example?subject=id" + id + "L1R0U0Vhc1.3.12g", Url(s.OnSupportClicked));
            // Info and Language each open their own popup, GameInfo and LangSelect.
            s.OnInfoClicked();
            s.OnLanguagePress();
            Assert.True(On(P + "GameInfo") && On(P + "LangSelect"));
            Assert.Equal("OpenURL http://store.example/apps/hc/", Url(s.OnRateUsClicked));
        });
        In("de-DE", () => {
            // StartRoom is repeated inside the de-DE block so the room starts under that culture.
            StartRoom();
            var s = Settings();
            Assert.True(!On(S + "RateUs") && On(S + "DataCollection"));
            Assert.Equal(PRIVACY, Url(s.OnDataCollectClicked));
            Assert.Equal("OpenURL mailto:support@studio.example?subject=L1R0U0Vhc1.3.12gEU", Url(s.OnSupportClicked));
        });
    }

    [Fact]
    public void GameInfo() {
        In("en-US", () => {
            StartRoom();
            // PopupCommand.Open returns the opened view, cast here to HDGameInfo; the frame lets
            // it start before its texts are read.
            var g = (HDGameInfo)Get<PopupCommand>().Open(PopupType.HD_GAME_INFO);
            Engine.Frame();
            Assert.Equal("hc1.3.12g", Text(P + "GameInfo/Version"));
            Assert.Equal(Get<StatsManager>().getUIDView(), Text(P + "GameInfo/PlayerID"));
            Assert.Equal(PRIVACY, Url(g.OnPrivacyClicked));
            Assert.Equal("OpenURL http://studio.example/about/terms-conditions/", Url(g.OnTermClicked));
        });
        In("de-DE", () => {
            StartRoom();
            Get<PopupCommand>().Open(PopupType.HD_GAME_INFO);
            Engine.Frame();
            // Under de-DE both the player ID header and the ID are empty.
            Assert.Equal("", Text(P + "GameInfo/PlayerIDHeader") + Text(P + "GameInfo/PlayerID"));
        });
    }

    [Fact]
    public void GemShop() {
        StartRoom();
        var g = Find<GemShopView>(P + "GemShop");
        var shroud = Find<HDShroudView>("Room/Shroud");
        // After 0.3 s the shop and the shroud are shown, the amount reads 120, and the shop has
        // grown to scale 1.5.
        g.Show(120);
        Engine.Run(0.3f);
        Assert.True(On(P + "GemShop") && shroud.GetVisible());
        Assert.Equal("120", g.txtAmount.text);
        Assert.Equal(Vector3.one * 1.5f, g.transform.localScale);
        // Show more reveals the first extra item and hides its own button. 0.3 s later the scroll
        // sits at vertical position 0, the bottom in ScrollRect's terms.
        g.OnShowMoreButtonClicked();
        Assert.True(g.gExtraItems[0].activeSelf && !g.gShowMore.activeSelf);
        Engine.Run(0.3f);
        Assert.Equal(0f, g.scrollRect.verticalNormalizedPosition);
        // Cancel hides the shop and the shroud once 0.3 s have run.
        g.OnCancel();
        Engine.Run(0.3f);
        Assert.True(!On(P + "GemShop") && !shroud.GetVisible());
    }

    // Nested fades: only the first fade-in animates, only the last fade-out hides.
    [Fact]
    public void Shroud() {
        StartRoom();
        var shroud = Find<HDShroudView>("Room/Shroud");
        var image = Find<Image>("Room/Shroud");
        int n = 0;
        // The first fade-in's callback waits for the animation: n stays 0, then becomes 1 during
        // the 0.3 s. The second fade-in calls back at once (n = 2) at the full alpha of 0.6.
        HDShroudView.FadeIn(() => n++);
        Assert.True(n == 0 && shroud.GetVisible());
        Engine.Run(0.3f);
        HDShroudView.FadeIn(() => n++);
        Assert.True(n == 2 && image.color.a == 0.6f);
        // The first fade-out calls back at once (n = 3) and keeps the shroud shown. The second
        // runs its 0.3 s animation to alpha 0, calls back (n = 4) and hides the shroud.
        HDShroudView.FadeOut(() => n++);
        Assert.True(n == 3 && image.color.a == 0.6f && shroud.GetVisible());
        HDShroudView.FadeOut(() => n++);
        Engine.Run(0.3f);
        Assert.True(n == 4 && image.color.a == 0 && !shroud.GetVisible());
        // With the shroud destroyed, both calls still run their callbacks at once, bringing n to
        // 6.
        UnityEngine.Object.Destroy(shroud.gameObject);
        HDShroudView.FadeIn(() => n++);
        HDShroudView.FadeOut(() => n++);
        Assert.Equal(6, n);
    }

    [Fact]
    public void DataFound() {
        StartRoom();
        var p = Get<Player>();
        // Logs in and saves level 9 with 300 coins, then drops the local coins to 5 so that
        // loading shows in the result.
        FBLogin.PromptForLogin(() => { });
        p.LastPlayedLevelNumber = 9;
        p.Coins = 300;
        HDFirebase.Instance.SaveCurrentGameState();
        p.Coins = 5;
        var d = Find<HDDataFoundView>(P + "DataFound");
        int closed = 0;
        // Loading hides the popup, calls the close callback once and restores 9 and 300. After a
        // frame the view compares equal to null, as destroyed objects do in the stub.
        d.Show(() => closed++);
        d.OnLoadPressed();
        Assert.True(!On(P + "DataFound") && closed == 1 && p.LevelNumber == 9 && p.Coins == 300);
        Engine.Frame();
        Assert.True(d == null);
    }
}
