/*
 * Settings popup for the sound toggles, Facebook login, language, support mail, rating and info
 * pages. Awake makes sure the Facebook SDK is initialized. After a login, whether from the button
 * or found at init, RequestGameStateSync looks for a remote game state. It then either saves the
 * local state or lets the player choose between the two in a sync popup. Three indicator objects
 * show the login state: green when logged in, red when logged out, and yellow while a login prompt
 * is pending.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using HyperCasual.Player;
using strange.extensions.context.impl;
using TMPro;

public class HDSettingsView : PopupView
{

    [SerializeField] TextMeshProUGUI versionText;
    [SerializeField] GameObject DataCollectionBtn;
    [SerializeField] GameObject FBConnectBtn;
    [SerializeField] GameObject RateUsButton;
    [SerializeField] GameObject LangButton;
    [SerializeField] Toggle toggleSFX;
    [SerializeField] Toggle toggleBGM;

    [SerializeField] GameObject FBGreen;
    [SerializeField] GameObject FBRed;
    [SerializeField] GameObject FBYellow;

    [Inject] public PopupCommand popup { get; set; }
    [Inject] public Player player { get; set; }
    [Inject] public StatsManager statsManager { get; set; }

    public override void OnCancel()
    {
        base.OnCancel();
    }

    protected override void Awake()
    {
        base.Awake();

        if (!Facebook.Unity.FB.IsInitialized)
        {
            // InitCallback runs once the SDK has initialized; if a session already exists it goes
            // straight to the login-complete path.
            Facebook.Unity.FB.Init(InitCallback);
        }

        if (GDPRUtils.IsNORateUse())
        {
            RateUsButton.SetActive(false);
        }
    }

    private void InitCallback()
    {
        Debug.Log("InitCallback");
        FBAppEvents.LaunchEvent();
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            Debug.Log("Already logged in");
            OnFacebookLoginComplete();
        }
    }

    protected override void Start()
    {
        base.Start();
        versionText?.SetText("hc1.3.12g");
        toggleBGM.isOn = AudioBGM.muted;
        toggleSFX.isOn = AudioSFX.muted;
        InitFBButton();
        InitDataCollectionData();
    }

    private void InitDataCollectionData()
    {
        // The data-collection button is shown only to EU players.
        if (GDPRUtils.IsEUCountry())
        {
            DataCollectionBtn.SetActive(true);
        }
        else
        {
            DataCollectionBtn.SetActive(false);
        }
    }

    public void OnLanguagePress()
    {
        popup.Open(PopupType.HD_LANG_SELECT);
    }

    public void OnFBConnectionPress()
    {
        if (!Facebook.Unity.FB.IsLoggedIn)
        {
            // Yellow marks the pending login until OnFacebookLoginComplete sets green or red.
            FBYellow.SetActive(true);
            FBRed.SetActive(false);
            FBLogin.PromptForLogin(OnFacebookLoginComplete);
        }
        else
        {
            LogoutFacebook();
        }

    }

    void LogoutFacebook()
    {
        Facebook.Unity.FB.LogOut();
        StartCoroutine("CheckForSuccessfulLogout");
    }

    /// <summary>
    /// Checks every 0.1 seconds by starting a fresh copy of itself until the SDK reports logged
    /// out. It then shows the logged-out state and calls FacebookIsLoggedIn.
    /// </summary>
    IEnumerator CheckForSuccessfulLogout()
    {
        if(Facebook.Unity.FB.IsLoggedIn)
        {
            yield return new WaitForSeconds(0.1f);
            StartCoroutine("CheckForSuccessfulLogout");

        }
        else
        {
            SetStateIsLoggedIn(false);
            HDFirebase.Instance.FacebookIsLoggedIn();
        }
    }

    void OnFacebookLoginComplete()
    {
        Debug.Log("OnFacebookLoginComplete");

        if (!Facebook.Unity.FB.IsLoggedIn)
        {
            Debug.Log("IsLoggedIn  = not");
            SetStateIsLoggedIn(false);
            return;
        }

        SetStateIsLoggedIn(true);
        RequestGameStateSync();

    }

    void RequestGameStateSync()
    {
        HDFirebase.Instance.FindGameStateAsync((HDFirebase.GameState newState) => {
            // Background sync is turned back on after saving, after cancel and after load. If the
            // sync popup does not open, background sync is left as it was.
            if (newState == null) {
                // overrides remote with the local state
                HDFirebase.Instance.SaveCurrentGameState();
                HDFirebase.BackgroundSyncIsEnabled = true;
            } else {
                // The popup shows the current level and coins next to the remote values so the
                // player can compare them before choosing.
                var view = popup.Open<HDSyncRequestPopupView>(PopupType.HD_SYNC_REQUEST);
                if (view != null) {
                    view.SetCurrentLevel(player.LastPlayedLevelNumber);
                    view.SetCurrentCoinsAmount(player.Coins);
                    view.SetLoadingLevel(newState.level);
                    view.SetLoadingCoinsAmount(newState.coinsAmount);
                    view.SetOnCancel(() => {
                        HDFirebase.BackgroundSyncIsEnabled = true;
                    });
                    view.SetOnLoad(() => {
                        // Loading the remote state passes HDRoomRoot's Restart as the callback.
                        HDFirebase.Instance.LoadGameState(newState, HDRoomRoot.instance.Restart);
                        HDFirebase.BackgroundSyncIsEnabled = true;
                    });
                }
            }
		});
    }

    public void OnSFXButtonToggled()
    {
        AudioSFX.SetMuted(toggleSFX.isOn);
    }

    public void OnBGMButtonToggled()
    {
        AudioBGM.SetMuted(toggleBGM.isOn);
    }

    void InitFBButton()
    {
        SetStateIsLoggedIn(Facebook.Unity.FB.IsLoggedIn);
       
    }

    /// <summary>
    /// Exactly one of green or red is shown, and yellow is cleared in both branches.
    /// </summary>
    private void SetStateIsLoggedIn(bool isLoggedIn)
    {
        if(isLoggedIn)
        {
            FBGreen.SetActive(true);
            FBRed.SetActive(false);
            FBYellow.SetActive(false);
        }
        else
        {
            FBGreen.SetActive(false);
            FBRed.SetActive(true);
            FBYellow.SetActive(false);
        }
    }

    public void OnRateUsClicked()
    {

        HDRateUsUtil.RateUsMe();

    }

    public void OnSupportClicked()
    {
        string viewedRoomPrefix = "U";
        string pViewPrefsKey = "unlocking-room-viewed-";

        int lastCompleteRoom = player.GetLastCompleteRoom();
        // The room number is replaced by the stored viewed flag for that room, or 0 when the key
        // is absent. R in the subject still uses a fresh GetLastCompleteRoom call.
        lastCompleteRoom = PlayerPrefs.GetInt(pViewPrefsKey + lastCompleteRoom.ToString(), 0);
        string viewedRoomTxt = viewedRoomPrefix + lastCompleteRoom.ToString();

        string regionTxt;
        string idTxt = "id" + statsManager.getUIDView();
        if (GDPRUtils.IsEUCountry())
        {
            regionTxt = "EU";
            idTxt = "";
        }
        else
        {
            regionTxt = "";
        }

        // The subject packs the ID, level, last completed room, viewed flag and version. For
        // example, a non-EU ID abc, level 12 and room 3 with a stored flag of 1 give idabcL12R3U1,
        // then V and the version text. In the EU the ID is dropped and EU is added at the end.
        Application.OpenURL("mailto:" + "support@studio.example" + "?subject="
            + idTxt
            + "L" + player.LevelNumber
            + "R" + player.GetLastCompleteRoom()
            + viewedRoomTxt
            + "V" + "hc1.3.12g"
            + regionTxt
            );

    }

    public void OnDataCollectClicked()
    {
        Application.OpenURL("http://studio.example/about/privacy-policy/");
    }

    public void OnInfoClicked()
    {

        popup.Open(PopupType.HD_GAME_INFO);

    }
}
