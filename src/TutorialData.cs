/*
 * Describes one tutorial step: the highlight centers and hole size, hint and arrow positions,
 * button and hint texts, the expected action, its target cells, booster or tokens, and a callback.
 * The Set methods return this same instance, so a step can be built in one chained expression.
 * SetCallBack returns void, so it must end the chain or be called separately. The Is...Type
 * queries let callers branch on the action.
 */
using System.Collections.Generic;
using DG.Tweening;
using _3match.scripts.tutorial;
using UnityEngine;

public class TutorialData {
    public List<Vector3> centerRects = new List<Vector3>();
    public float holeSize = 128;
    public Vector3 hintPos = new Vector3(0, 0);
    public Vector3 arrowPos = new Vector3(0, 1000);
    public string txtButton = "SKIP";
    public string txtHint = "";
    public TutorialActionType actionType = TutorialActionType.SWAP_ELEMENT;

    public CellRC targetElementCellRC1;
    public CellRC targetElementCellRC2;
    public BoosterType targetBoosterType;
    public List<Token> targetableTokens = new List<Token>();

    public TweenCallback callBack;

    public TutorialData() {
    }

    /// <summary>
    /// Appends to the existing list rather than replacing it, so calling this twice adds up both
    /// sets of rects. A null argument throws when Count is read.
    /// </summary>
    public TutorialData SetCenterRects(List<Vector3> centerRects) {
        for (int i = 0; i < centerRects.Count; i++) {
            this.centerRects.Add(centerRects[i]);
        }

        return this;
    }

    public TutorialData SetHoleSize(float holeSize) {
        this.holeSize = holeSize;
        return this;
    }

    public TutorialData SetHintPos(Vector3 hintPos) {
        this.hintPos = hintPos;
        return this;
    }

    public TutorialData SetArrowPos(Vector3 arrowPos) {
        this.arrowPos = arrowPos;
        return this;
    }

    public TutorialData SetButtonText(string txtButton) {
        this.txtButton = txtButton;
        return this;
    }

    public TutorialData SetHintText(string txtHint) {
        this.txtHint = txtHint;
        return this;
    }

    public TutorialData SetTutorialActionType(TutorialActionType actionType) {
        this.actionType = actionType;
        return this;
    }

    public TutorialData SetTargetElementCellRC1(CellRC targetElementCellRC1) {
        this.targetElementCellRC1 = targetElementCellRC1;
        return this;
    }

    public TutorialData SetTargetElementCellRC2(CellRC targetElementCellRC2) {
        this.targetElementCellRC2 = targetElementCellRC2;
        return this;
    }

    public TutorialData SetTargetHandBoosterType(BoosterType targetBoosterType) {
        this.targetBoosterType = targetBoosterType;
        return this;
    }

    /// <summary>
    /// Like SetCenterRects, this appends, so repeated calls add up the tokens. A null list throws.
    /// </summary>
    public TutorialData SetTargetableTokens(List<Token> targetableTokens) {
        for (int i = 0; i < targetableTokens.Count; i++) {
            this.targetableTokens.Add(targetableTokens[i]);
        }

        return this;
    }

    public void SetCallBack(TweenCallback callBack) {
        this.callBack = callBack;
    }

    public bool IsTapType() {
        // TAP_OR_SWAP_ELEMENT satisfies both IsTapType and IsSwapType, so a step of that type
        // passes either check.
        return this.actionType == TutorialActionType.TAP_ELEMENT || this.actionType == TutorialActionType.TAP_OR_SWAP_ELEMENT;
    }

    public bool IsSwapType() {
        return this.actionType == TutorialActionType.SWAP_ELEMENT || this.actionType == TutorialActionType.TAP_OR_SWAP_ELEMENT;
    }

    public bool IsNotificationType() {
        return this.actionType == TutorialActionType.NOTIFICATION;
    }
}
