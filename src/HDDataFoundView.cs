using DG.Tweening;
using strange.extensions.context.impl;
using UnityEngine;

/// <summary>
/// Popup that loads the game state found in the cloud.
/// </summary>
public class HDDataFoundView : PopupView {
	public override void OnCancel() {
		base.OnCancel();
	}

	public void OnLoadPressed() {
		// Closes first: loading restarts the room.
		OnCancel();
		HDFirebase.Instance.FindGameStateAsync((HDFirebase.GameState state) => {
			HDFirebase.Instance.LoadGameState(state, HDRoomRoot.instance.Restart);
		});
	}
}
