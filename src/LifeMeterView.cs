/*
 * Shows the countdown to the next life. It starts a countdown coroutine when PlayerLifeTimer
 * enters START, and stops it once PlayerLife reaches PlayerLife.MAX outside unlimited mode.
 * Coroutines run on the context view's component, so both starting and stopping go through
 * contextView.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public sealed class LifeMeterView : View, ObserverInterface
{
    private ContextView contextView;

    [Inject(ContextKeys.CONTEXT_VIEW)] public GameObject contextViewGameObject { get; set; }
    [Inject] public PlayerLifeTimer playerLifeTimer { get; set; }
    [Inject] public PlayerLife playerLife { get; set; }


    [SerializeField] TextMeshProUGUI txtTime;

    bool unlimitedMode;

    Coroutine tickingCoroutine;
    bool isTimerEnd = false;

    void SetTimeText(string str = null)
    {
        txtTime.text = str;
    }

    protected override void Start() {
        // Coroutines are hosted on the context view rather than on this view.
        contextView = contextViewGameObject.GetComponent<strange.extensions.context.impl.ContextView>();
        playerLifeTimer.Attach(this);
        playerLife.Attach(this);
        base.Start();
        SetTimeText();
    }
    protected override void OnDestroy() { playerLifeTimer.Detach(this); playerLife.Detach(this); base.OnDestroy(); }

    void ObserverInterface.Update(ObservationSubjectInterface theChangedSubject) {
        if (theChangedSubject == playerLifeTimer) {
            var state = playerLifeTimer.GetState();
            if (state == PlayerLifeTimer.State.START) {
                StartTicking(playerLifeTimer.GetLife(), playerLifeTimer.GetTime());
            }
        } else if(theChangedSubject == playerLife)
        {
            Debug.Log("@@@> theChangedSubject == playerLife Update()");
            UpdateLife(playerLife.GetCount());
        }
    }

    void UpdateLife(int lifeCount) {
        if (!unlimitedMode && lifeCount >= PlayerLife.MAX) {
            StopTicking();
        }
    }

    void StopTicking() {
        if (tickingCoroutine != null) {
            contextView.StopCoroutine(tickingCoroutine);
            SetTimeText("");
            tickingCoroutine = null;
            // Clearing the flag lets the next countdown run.
            isTimerEnd = false;
        }
    }
    
    void StartTicking(int life, DateTime started) {
        if (life >= PlayerLife.MAX) {
            // At max lives this flag makes a running countdown leave its loop on the next pass
            // without stopping the timer.
            isTimerEnd = true;
            return;
        }
        StopTicking();
        if (life >= PlayerLife.MAX) {
            SetTimeText("");
        } else {
            isTimerEnd = false;
            tickingCoroutine = contextView.StartCoroutine(CoroutineTicking(1800, started));
        }
    }

    IEnumerator CoroutineTicking(int duration, DateTime started) {
        Debug.Log("@@@> CoroutineTicking()");
        // Remaining seconds plus one. For example, a start 10 s ago with a duration of 1800 gives
        // 1791, shown as 29:51; the loop ends once this drops below zero.
        for (var delta = 0.0; (delta = duration - (DateTime.Now - started).TotalSeconds+1) >= 0; ) { // added extra second
            SetTimeText(String.Format("{0:D2}:{1:D2}", (int)delta / 60, (int)delta % 60));
            if (isTimerEnd)
            {
                break;
            }
            yield return new WaitForSeconds(1);
        }
        Debug.Log("@@@> CoroutineTicking() End ");
        SetTimeText("");
        tickingCoroutine = null;
        // Only a countdown that ran out calls Stop; one ended by the flag does not.
        if (!isTimerEnd)
        {
            playerLifeTimer.Stop();
        }
    }

}
