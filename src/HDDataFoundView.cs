using DG.Tweening;
using strange.extensions.context.impl;
using UnityEngine;

/// <summary>
/// Popup whose load action does nothing yet.
/// </summary>
public class HDDataFoundView : PopupView {
	public override void OnCancel() {
		base.OnCancel();
	}

	public void OnLoadPressed() {
	}
}
