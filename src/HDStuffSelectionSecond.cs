/*
 * Shows a looping bouncing tutorial arrow at a target transform and hides it again, with the
 * activated flag keeping repeated Show or Hide calls from doing anything.
 */
using UnityEngine;
using DG.Tweening;

public class HDStuffSelectionSecond : MonoBehaviour
{
    [SerializeField] private Transform transformObg;
    [SerializeField] private GameObject tutorialArrows;
    private Tweener tutorialArrowTweener = null;
    private bool activated;

    public void Show()
    {
        if (!activated && tutorialArrows != null)
        {
            activated = true;
            tutorialArrows.SetActive(true);
            // The parent is moved so the child's punch tween bounces around the target position.
            tutorialArrows.transform.parent.position = transformObg.position;
            // Punches 40 units upward over 2 seconds and loops forever (-1) until Hide kills it.
            tutorialArrowTweener = tutorialArrows.transform.DOPunchPosition(Vector3.up * 40, 2f, 1, 0).SetLoops(-1);
        }
    }

    public void Hide()
    {
        if (activated && tutorialArrows != null)
        {
            tutorialArrows.SetActive(false);
            // Kills the endless loop.
            tutorialArrows.transform.DOKill();
            activated = false;
        }
    }
}
