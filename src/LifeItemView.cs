/*
 * Shop item that shows a life amount and a gem price, and when selected runs LifePurchaseCommand
 * with both public values.
 */
using TMPro;
using UnityEngine;
using strange.extensions.mediation.impl;

public class LifeItemView : View {

	public TextMeshProUGUI txtLifeAmount;
  public TextMeshProUGUI txtGemAmount;
	public int           amount;
  public int gemAmount;
  [Inject] public LifePurchaseCommand lifePurchaseCommand { get; set; }

  protected override void Start() {
    txtLifeAmount.text = "x "+amount.ToString();
    txtGemAmount.text = gemAmount.ToString();
  }

  public void OnItemSelected() {
    lifePurchaseCommand.Execute(amount, gemAmount);
  }
}
