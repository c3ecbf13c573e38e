using TMPro;
using UnityEngine;

/// <summary>
/// Name and price of a room item; one of the two marks shows the currency.
/// </summary>
public sealed class HDStuffPriceLabel : MonoBehaviour {
    [SerializeField] private TextMeshProUGUI txtName;
    [SerializeField] private TextMeshProUGUI txtPrice;
    [SerializeField] private GameObject beansMark;
    [SerializeField] private GameObject coinsMark;

    public Vector3 highlightPosition;

    public void UpdateStuffName(string msgId) {
        txtName.text = HDLocalization.GetString(msgId, HDLocalization.Domain.ROOM_ITEMS);
    }

    public void UpdateStuffPrice(int price, bool priceInBeans) {
        txtPrice.text = price.ToString();
        beansMark.SetActive(priceInBeans);
        coinsMark.SetActive(!priceInBeans);
    }
}
