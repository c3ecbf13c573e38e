using System;
using TMPro;
using UnityEngine;

/// <summary>
/// Lets the player choose between the local game state and the one found in the cloud.
/// </summary>
public class HDSyncRequestPopupView : PopupView {
    [SerializeField] TextMeshProUGUI currentLevelText;
    [SerializeField] TextMeshProUGUI currentCoinsText;
    [SerializeField] TextMeshProUGUI loadingLevelText;
    [SerializeField] TextMeshProUGUI loadingCoinsText;
    Action onLoad;
    Action onCancel;

    public void SetCurrentLevel(int level) {
        currentLevelText.text = level.ToString();
    }

    public void SetCurrentCoinsAmount(int amount) {
        currentCoinsText.text = amount.ToString();
    }

    public void SetLoadingLevel(int level) {
        loadingLevelText.text = level.ToString();
    }

    public void SetLoadingCoinsAmount(int amount) {
        loadingCoinsText.text = amount.ToString();
    }

    public void SetOnLoad(Action action) {
        onLoad = action;
    }

    public void SetOnCancel(Action action) {
        onCancel = action;
    }

    public void OnLoadPressed() {
        // Closes first: the load action may restart the room.
        base.OnCancel();
        onLoad?.Invoke();
    }

    public override void OnCancel() {
        base.OnCancel();
        onCancel?.Invoke();
    }
}
