using UnityEngine;

/// <summary>
/// Marker of the room item it selects; shown while that item can be bought.
/// </summary>
public sealed class HDRoomStuffSelectorView : MonoBehaviour {
    private HDRoomStuffView roomStuff;

    public void Initialize(HDRoomStuffView roomStuff) {
        this.roomStuff = roomStuff;
    }

    public void SetActive(bool value) {
        gameObject.SetActive(value);
    }

    public bool GetActive() {
        return gameObject.activeSelf;
    }
}
