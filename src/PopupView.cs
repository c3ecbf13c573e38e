using DG.Tweening;
using UnityEngine;

/// <summary>
/// Base of the popups: shown over the shared shroud, and on cancel hidden again with the close
/// callback it was shown with.
/// </summary>
public class PopupView : strange.extensions.mediation.impl.View {
    [SerializeField] PopupType popupType;
    TweenCallback onClose;

    public PopupType Type { get { return popupType; } }

    public void Show(TweenCallback onClose = null) {
        this.onClose = onClose;
        gameObject.SetActive(true);
        AdjustLayout();
        HDShroudView.FadeIn();
    }

    public virtual void AdjustLayout() {
    }

    public virtual void OnCancel() {
        HDShroudView.FadeOut();
        gameObject.SetActive(false);
        onClose?.Invoke();
    }
}
