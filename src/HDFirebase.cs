using System;
using System.Collections.Generic;
using CloudDatabase;
using Facebook.Unity;
using HyperCasual.Player;

/// <summary>
/// Saves the player's level and coins in the cloud under the Facebook player's id.
/// </summary>
public class HDFirebase : strange.extensions.mediation.impl.View {
    public static HDFirebase Instance;
    public static bool BackgroundSyncIsEnabled;

    [Inject] public Player player { get; set; }

    public class GameState {
        public int level;
        public int coinsAmount;
    }

    protected override void Awake() {
        base.Awake();
        Instance = this;
    }

    public void FindGameStateAsync(Action<GameState> callback) {
        CloudStore.Load((Dictionary<string, int> values) => {
            callback(values == null ? null : new GameState { level = values["level"], coinsAmount = values["coinsAmount"] });
        });
    }

    public void SaveCurrentGameState() {
        CloudStore.Save(new Dictionary<string, int> {
            { "level", player.LastPlayedLevelNumber },
            { "coinsAmount", player.Coins }
        });
    }

    public void LoadGameState(GameState state, Action onDone) {
        player.LastPlayedLevelNumber = player.LevelNumber = state.level;
        player.Coins = state.coinsAmount;
        onDone();
    }

    public void FacebookIsLoggedIn() {
        if (FB.IsLoggedIn) {
            CloudStore.SignIn(AccessToken.CurrentAccessToken.UserId);
        } else {
            CloudStore.SignOut();
        }
    }
}
