/*
 * Full-screen-style Image overlay: the first instance to wake becomes the static Instance and
 * starts hidden, and callers swap its sprite and show or hide it through the Image's enabled flag.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public sealed class HDRoomShroud : MonoBehaviour {
    public static HDRoomShroud Instance;

    Image image;

    void Awake() {
        if (Instance == null) {
            Instance = this;
        }
        image = GetComponent<Image>();

        if (image != null) {
            image.raycastTarget = true;
            SetVisible(false);
        }
    }

    public void SetImage (Sprite sprite) {
        image.sprite = sprite;
    }

    public bool GetVisible () {
        return image.enabled;
    }

    public void SetVisible (bool value = true) {
        image.enabled = value;
    }
}
