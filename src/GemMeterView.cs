/*
 * Shows the player's gem count and animates increases. As an observer of the injected PlayerGems,
 * attached in Start and detached in OnDestroy, it gets every change. UpdateGemAmount writes a
 * decrease at once but only records an increase. A recorded increase starts counting up only when
 * ExecutePendingAnimationIfAny is called, so it stays off screen until then.
 */
using System.Collections;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;

public class GemMeterView : View, ObserverInterface
{
  [Inject] public PlayerGems                   playerGems               { get; set; }
  [SerializeField]           GameObject        gIcon;
  [SerializeField]           GameObject        gMeter;
  [SerializeField]           TextMeshProUGUI   txtGemAmount;
  /// <summary>
  /// Target and starting count of a recorded increase; both are reset to -1 when a count-up
  /// finishes.
  /// </summary>
  int amount = -1;
  int prevAmount = -1;
  bool animationPending;
  Coroutine gemAnimation;

  public void UpdateGemAmount(int newAmount, int previousAmount)
  {
    // An increase is stored and animated later by ExecutePendingAnimationIfAny; a decrease or no
    // change is written immediately and drops a pending or running count-up.
    if(newAmount > previousAmount)
    {
        amount = newAmount;
        prevAmount = previousAmount;
        animationPending = true;
    }
    else
    {
        animationPending = false;
        if (gemAnimation != null) StopCoroutine(gemAnimation);
        txtGemAmount.text = newAmount.ToString();
    }
  }

  public IEnumerator AnimateGemAmount(int amount, int prevAmount)
  {
    float totalTime = 2.0f;
    float startedTime = Time.time;
    float currentAmount = prevAmount;
    // Ramps linearly over two seconds by adding a share of delta each frame. For example, 100 to
    // 140 adds 0.4 per 20 ms frame, shown rounded, and once two seconds pass the exact target is
    // written.
    float delta     = amount - prevAmount;
    do
    {
      yield return new WaitForEndOfFrame();
      if (Time.time - startedTime >= totalTime)
      {
        currentAmount = amount;
      }
      else
      {
        currentAmount += delta * Time.deltaTime / totalTime;
      }
      txtGemAmount.text = Mathf.Round(currentAmount).ToString();
    } while (Time.time - startedTime < totalTime);
    this.amount = -1;
    this.prevAmount = -1;
  }

    public void ExecutePendingAnimationIfAny()
    {
        if (animationPending)
        {
            animationPending = false;
            // Replaces any running count-up, so two animations never write the text at the same
            // time.
            if (gemAnimation != null) StopCoroutine(gemAnimation);
            gemAnimation = StartCoroutine(AnimateGemAmount(amount, prevAmount));
        }
    }

    protected override void Start() { base.Start(); playerGems.Attach(this); }
  protected override void OnDestroy() { playerGems.Detach(this); base.OnDestroy(); }

  void ObserverInterface.Update(ObservationSubjectInterface theChangedSubject)
  {
    if (theChangedSubject == playerGems)
    {
      UpdateGemAmount(playerGems.GetAmount(), playerGems.GetPreviousAmount());
    }
  }

  public void SetVisible(bool visible = true) {
    gIcon.SetActive(visible);
    gMeter.SetActive(visible);
    if (visible) {
      // As the last sibling, the meter draws above the other UI under the same parent.
      transform.SetAsLastSibling();
    }
  }
}
