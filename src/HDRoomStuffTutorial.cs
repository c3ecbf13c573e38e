/*
 * Sofa-placement tutorial with five bubble texts and a step counter kept in PlayerPrefs. The typed
 * Step overloads cast to int for the base class, and the tutorial counts as complete once the
 * current step reaches COMPLETE.
 */
using UnityEngine;

public sealed class HDRoomStuffTutorial : HDRoomAndMapTutorial {
	private const string TUTORIAL_STEP = "Room-Tutorial-Step";

	public const string TUTORIAL_STUFF = "Sofa";

	/// <summary>
	/// The int values are what gets saved, so reordering the steps shifts stored progress.
	/// </summary>
	public enum Step {
		SHOW_PRICE,
		BUY_STUFF,
		SELECT_STUFF_VARIANT,
		ACCEPT_STUFF_VARIANT,
		PLAY_LEVEL,
		COMPLETE
	}

	public HDRoomStuffTutorial () {
        bubbleTexts.Add("Hi, I’m Kelly! I’ll help you design your first amazing room! Let's add a sofa first. Tap on the sofa marker to start!");
        bubbleTexts.Add("We'll need to buy a sofa with some coins! Tap on the sofa button to see the choices!");
        bubbleTexts.Add("Cool, here you can see and select design items. Pick a sofa to brighten up the room!");
        bubbleTexts.Add("Excellent! Now apply it to the room and see how it sits");
        bubbleTexts.Add("Great sofa choice! To unlock more design items we'll need more coins. Earn coins by matching design elements. Let's play!");
        delta = 20f;
	}

	public void SetStep (Step step) {
		base.SetStep((int) step);
	}

	public void PassStep (Step step) {
		base.PassStep((int) step);
	}

	protected override bool IsComplete () {
		return currentStep >= (int) Step.COMPLETE;
	}

	/// <summary>
	/// The base result is always replaced. A given value is saved and returned; otherwise the saved
	/// step is read, defaulting to 0 (SHOW_PRICE).
	/// </summary>
	protected override int UpdatePlayerPrefsStep(int? value = null) {
		int ret = base.UpdatePlayerPrefsStep(value);

		if (value != null) {
            ret = (int)value;
			PlayerPrefs.SetInt(TUTORIAL_STEP, ret);
		} else {
			ret = PlayerPrefs.GetInt(TUTORIAL_STEP, 0);
		}

		return ret;
	}

	public static void Reset () {
		PlayerPrefs.SetInt(TUTORIAL_STEP, 0);
	}
}
