/*
 * Gem shop popup that shows the owned amount, scales itself to the parent's height, and can reveal
 * extra items and scroll down to them.
 */
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public sealed class GemShopView : PopupView
{
  public TextMeshProUGUI txtAmount;
  public GameObject            gShowMore;
  public GameObject[]          gExtraItems;
  public ScrollRect            scrollRect;

  public void Show(int gemAmount)
  {
    txtAmount.text = gemAmount.ToString();
    Show();
  }

  public override void AdjustLayout() {
    var parentRect = transform.parent.GetComponent<RectTransform>();
    var maxWidth = parentRect.rect.width;
    var maxHeight = parentRect.rect.height;
    var viewWidth = GetComponent<RectTransform>().rect.width;
    var viewHeight = GetComponent<RectTransform>().rect.height;
    // Only height sets the scale, so a wider view is cropped at the sides. For example, a parent
    // height of 1920 over a view height of 1600 gives a scale of 1.2.
    float deltaScale = maxHeight / viewHeight; // viewport is allowed for crop view horizontally!
    transform.localScale = Vector3.one * deltaScale;
    transform.localPosition = new Vector3(0, 0, 10);
  }

  public void OnShowMoreButtonClicked()
  {
    gShowMore.SetActive(false);
    for (int i = 0; i < gExtraItems.Length; i++)
    {
      gExtraItems[i].SetActive(true);
    }
    SendMessage("ScrollToBottom");
  }

  IEnumerator ScrollToBottom()
  {
    // Waiting one frame lets the layout include the newly activated items before scrolling to the
    // bottom, which is normalized position 0.
    yield return null;
    DOTween.To(()=> scrollRect.verticalNormalizedPosition, x=> scrollRect.verticalNormalizedPosition = x, 0f, 0.2f);
  }
}
