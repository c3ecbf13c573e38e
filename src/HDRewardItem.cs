/*
 * Displays a reward amount and hides the whole item when the amount is zero or less.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public sealed class HDRewardItem : MonoBehaviour {
  [SerializeField] private TextMeshProUGUI Amount = null;

    public void SetAmount(int value) {
      gameObject.SetActive(value > 0);
    if (Amount != null && value > 0) {
      Amount.SetText(value.ToString());
    }
  }
}
