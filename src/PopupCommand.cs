using DG.Tweening;
using UnityEngine;

/// <summary>
/// Opens the scene's popup of a type, inactive ones included; null where the scene has none.
/// </summary>
public class PopupCommand {
    public PopupView Open(PopupType type, TweenCallback onClose = null) {
        foreach (var view in Resources.FindObjectsOfTypeAll<PopupView>()) {
            if (view.Type == type) {
                view.Show(onClose);
                return view;
            }
        }
        return null;
    }

    public T Open<T>(PopupType type) where T : PopupView {
        return Open(type) as T;
    }
}
