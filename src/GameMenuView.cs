/*
 * Runs an in-game settings menu whose sound, music and home buttons fly out from the settings
 * button to their anchors and back. Awake stacks the three buttons on the settings button, and
 * Start copies the current mute flags into the toggles. Each settings click flips the shared
 * visible flag and calls SetVisible, which moves every button through SetButtonVisible. The home
 * button closes the menu, then either raises onHome or quits the application.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameMenuView : strange.extensions.mediation.impl.View
{
  [SerializeField]           GameObject gShroud;
  [SerializeField]           Toggle toggleSFX;
  [SerializeField]           Transform sfxAnchor;
  [SerializeField]           Toggle toggleBGM;
  [SerializeField]           Transform bgmAnchor;
  [SerializeField]           GameObject gHome;
  [SerializeField]           Transform homeAnchor;
  [SerializeField]           Button bSettings;
  [SerializeField] UnityEngine.Events.UnityEvent onHome;
  bool visible;

  protected override void Awake() {
    // Puts all three buttons on top of the settings button, so the first open animates them
    // outward.
    toggleSFX.transform.position = toggleBGM.transform.position = gHome.transform.position = bSettings.transform.position;
  }

  protected override void Start() {
    base.Start();
    // A checked toggle means muted, which matches what the toggle handlers pass to SetMuted.
    toggleBGM.isOn = AudioBGM.muted;
    toggleSFX.isOn = AudioSFX.muted;
  }

  public void OnSettingsClicked() {
    SetVisible(visible = !visible);
  }

  protected virtual void SetVisible(bool value = true) {
    visible = value;
    if (value) {
      gShroud.SetActive(true);
      SetButtonVisible(toggleBGM.gameObject, bgmAnchor, value);
      SetButtonVisible(toggleSFX.gameObject, sfxAnchor, value);
      SetButtonVisible(gHome, homeAnchor, value);
    } else {
      SetButtonVisible(toggleBGM.gameObject, bSettings.transform, value);
      SetButtonVisible(toggleSFX.gameObject, bSettings.transform, value);
      SetButtonVisible(gHome, bSettings.transform, value);
      gShroud.SetActive(false);
    }
  }

  private void SetButtonVisible(GameObject button, Transform anchor, bool visible) {
    // Killing the running tween lets a quick reopen or reclose start from wherever the button is
    // now. A killed hide tween never reaches its OnComplete, so the button stays active.
    button.transform.DOKill();
    if (visible) {
      button.SetActive(visible);
    }
    var tween = button.transform.DOMove(anchor.position, 0.25f).SetEase(visible ? Ease.OutBack : Ease.InBack);
    if (!visible) {
      tween.OnComplete(() => {
        button.SetActive(visible);
      });
    }
  }

  public void OnHomeButtonClicked() {
    SetVisible(false);
    // GetPersistentEventCount counts only listeners set in the Inspector; with none, the
    // application quits.
    if (onHome != null && onHome.GetPersistentEventCount() > 0) {
      onHome.Invoke();
      return;
    }
    Application.Quit();
  }

  public void OnSFXButtonToggled() {
    AudioSFX.SetMuted(toggleSFX.isOn);
  }

  public void OnBGMButtonToggled() {
    AudioBGM.SetMuted(toggleBGM.isOn);
  }

  public void SetEnabled(bool value = true) {
    if (bSettings != null) {
      bSettings.enabled = value;
    }
  }
}
