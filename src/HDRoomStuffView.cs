/*
 * Drives one piece of room furniture made of up to three variant children (Stuff-1 to Stuff-3) and
 * an initial placeholder, whose visibility follows the chosen variant and the purchase state.
 * Initialize binds the RoomStuff data and marks the item purchased when the saved variant is not
 * NO_VARIANT. Enabling purchase toggles an optional selector control, which is also used to place
 * and pulse price labels. Newly shown variants get a punch animation unless the object's name is
 * in the non-animated list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public sealed class HDRoomStuffView : MonoBehaviour {
    private const int VARIANT_COUNT = 3;

	[System.Serializable]
	public struct StuffPreview {
		public Sprite variant1;
		public Sprite variant2;
		public Sprite variant3;
	}

	/// <summary>
	/// Compared against the GameObject name exactly and case-sensitively, so several names are
	/// listed in both casings. Matching objects skip the appear animation.
	/// </summary>
	public static readonly List<string> listNonAnimatedStuff = new List<string>{ "Floor", "floor",
		"Wall", "wall",
		"Ceiling", "ceiling",
		"Windows", "windows",
		"Window", "window",
		"CeilingLamp", "ceilinglamp",
		"Wood Wall",
		"Brick Wall",
		"Fence",
		"Side Wall",
		"Ceiling Lamp",
		"Door",
		"Shower Wall",
		"woodfloor",
		"walla",
		"wallb",
		"wallbl",
		"wallbr",
		"windowl",
		"windowr",
		"bg",
		"door",
		"wallm",
		"walll",
		"wallr",
		"staircase"};

	[SerializeField]
	private GameObject initialStuff;

	private GameObject stuffVariant1;
	private GameObject stuffVariant2;
	private GameObject stuffVariant3;

	[SerializeField]
	public StuffPreview preview;

	[SerializeField]
	private HDRoomStuffSelectorView stuffSelector;

	[SerializeField]
	private Transform stuffDetailPosition;

	private RoomStuff roomStuff;
	private bool stuffIsPurchased;
	private bool purchaseIsEnabled;

	private int activeVariantIndex;

	private bool isStarStuff;

	public void setStuffDetailPosition(Transform newStuffDetailPosition) {
		stuffDetailPosition = newStuffDetailPosition;
	}

	public void setStuffSelectorView(HDRoomStuffSelectorView newStuffSelector) {
		stuffSelector = newStuffSelector;
	}

	/// <summary>
	/// Variant children are looked up by name among direct children. Any missing one stays null and
	/// is skipped later.
	/// </summary>
	private void Awake() {
        if (stuffSelector != null) {
        stuffSelector.Initialize(this);
        }

		stuffVariant1 = Find("Stuff-1");
		stuffVariant2 = Find("Stuff-2");
		stuffVariant3 = Find("Stuff-3");
	}

	private GameObject Find(string n) {
		GameObject ret = null;
		Transform trans = gameObject.transform.Find(n);
		if (trans != null) {
			ret = trans.gameObject;
		}
		return ret;
	}

	/// <summary>
	/// Prefers the explicit detail position, otherwise places the label 2.3 units above the
	/// selector. With neither, the label goes to the origin.
	/// </summary>
	private void SetPriceLabelPosition(HDStuffPriceLabel priceLabel) {
		if (priceLabel != null && priceLabel.transform != null) {
			Vector2 labelPosition = Vector2.zero;
			if (stuffDetailPosition != null) {
				labelPosition = stuffDetailPosition.transform.position;
			} else if (stuffSelector != null) {
				labelPosition = stuffSelector.transform.position;
				labelPosition.y += 2.3f;
			}
			if (stuffSelector != null) {
				priceLabel.highlightPosition = stuffSelector.transform.position;
			}
			priceLabel.transform.position = labelPosition;
		}
	}

	public string GetName() {
		return gameObject != null ? gameObject.name : string.Empty;
	}

	public int GetPrice() {
        if (roomStuff == null) {
            return 0;
        }
		return roomStuff.price;
	}

	public int GetStuffOrder() {
        if (roomStuff == null) {
            return 0;
        }
		return roomStuff.purchaseOrder;
	}

	public string GetDependentStuffName() {
        if (roomStuff == null) {
            return string.Empty;
        }
		return roomStuff.requiredStuff;
	}

	public bool GetPurchased() {
		return stuffIsPurchased;
	}

	public bool GetPurchaseEnabled() {
		return !stuffIsPurchased && purchaseIsEnabled;
	}

	/// <summary>
	/// A purchased item can never be enabled for purchase. The result also shows or hides the
	/// selector.
	/// </summary>
	public bool SetPurchaseEnabled(bool value) {
		purchaseIsEnabled = !stuffIsPurchased && value;
        SetSelectorActive(purchaseIsEnabled);
		return purchaseIsEnabled;
	}

	public bool IsStarStuff() {
		return isStarStuff;
	}

	public void Initialize(RoomStuff roomStuff, int variant, bool nonStarStuff = true) {
		this.roomStuff = roomStuff;
		// Any variant other than NO_VARIANT means the item was bought, so that variant is shown
		// and the placeholder hidden.
		stuffIsPurchased = (variant != HDRoomRoot.NO_VARIANT);
		SetVariantActive(variant, stuffIsPurchased);
		SetPurchaseEnabled(false);
		isStarStuff = !nonStarStuff;
	}

	/// <summary>
	/// Out-of-range indices fall back to 0: for example, index 5 with active true shows Stuff-1.
	/// With active false, every variant is hidden and initialStuff is shown instead.
	/// </summary>
	public void SetVariantActive(int index, bool active = true) {
		activeVariantIndex = (index >= 0 && index < VARIANT_COUNT) ? index : 0;
		if (stuffVariant1 != null) {
			stuffVariant1.SetActive((activeVariantIndex == 0) && active);
			if (stuffVariant1.active) {
				playAppearsAnimation(stuffVariant1);
			}
		}
		if (stuffVariant2 != null) {
			stuffVariant2.SetActive((activeVariantIndex == 1) && active);
			if (stuffVariant2.active) {
				playAppearsAnimation(stuffVariant2);
			}
		}

		if (stuffVariant3 != null) {
			stuffVariant3.SetActive((activeVariantIndex == 2) && active);
			if (stuffVariant3.active) {
				playAppearsAnimation(stuffVariant3);
			}
		}

		if (initialStuff != null) {
			initialStuff.SetActive(!active);
		}
	}

	private void playAppearsAnimation(GameObject stuff) {
		Transform image = stuff.transform.Find("Image");
		// Skipped if the Image child is already tweening, so repeated calls don't stack punches.
		if (image != null && !listNonAnimatedStuff.Contains(GetName()) && !DOTween.IsTweening(image.transform)) {
			image.transform.DOPunchPosition(new Vector3(0, 20.0f, 0), 0.4f, 8, 1).SetEase(Ease.InOutBack);
		}
	}

	public int GetVariant() {
		if (activeVariantIndex < 0 || activeVariantIndex >= VARIANT_COUNT) {
			activeVariantIndex = 0;
		}
		return activeVariantIndex;
	}

	private void SetSelectorActive(bool value = true) {
		if (stuffSelector != null) {
			stuffSelector.SetActive(value);
		}
	}

	/// <summary>
	/// Only sets the flag; it changes neither the visible variants nor the selector.
	/// </summary>
	public void SetPurchased(bool value = true) {
		if (!stuffIsPurchased && value) {
			stuffIsPurchased = true;
		} else if (!value) {
            stuffIsPurchased = false;
		}
	}

	public void UpdatePriceLabel(HDStuffPriceLabel priceLabel, bool priceInBeans) {
		if (priceLabel != null && roomStuff != null) {
			priceLabel.UpdateStuffName(roomStuff.localizationMsgId);
			priceLabel.UpdateStuffPrice(roomStuff.price, priceInBeans);
			SetPriceLabelPosition(priceLabel);
		}
	}

	/// <summary>
	/// Returns null when there is no active selector, so callers must check before chaining.
	/// </summary>
	public Tweener HighlightSelector() {
		Tweener tween = null;

		if (stuffSelector != null && stuffSelector.GetActive()) {
			tween = stuffSelector.transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 0.2f, 3).SetEase(Ease.InBack);
		}
		
		return tween;
	}

	public Vector3 GetSelectorPosition() {
		Vector3 pos = Vector3.zero;
        if (stuffSelector != null) {
			pos = stuffSelector.transform.position;
        }
		return pos;
	}
}
