/*
 * Holds a Facebook app request's id, a Facebook id and an action type. All three are set once in
 * the constructor and then only read through getters, so the field defaults are always
 * overwritten.
 */
using UnityEngine;

public class FacebookAppRequest {
    string requestid = "";
    string fbid = "";
    ActionType actionType = ActionType.NONE;

    public FacebookAppRequest(string requestid, string fbid, ActionType actionType) {
        this.requestid = requestid;
        this.fbid = fbid;
        this.actionType = actionType;
    }

    public string GetRequestID() {
        return this.requestid;
    }

    public string GetFacebookID() {
        return this.fbid;
    }

    public ActionType GetActionType() {
        return this.actionType;
    }
}
