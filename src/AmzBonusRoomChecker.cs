/*
 * Fetches the next bonus room from a stats server and caches its name and start value in static
 * fields, which the two static getters read. checkBonusRoom is a coroutine that posts an empty
 * form, parses a semicolon-separated reply and reports the outcome to an optional callback. Until
 * a valid reply arrives, the getters return their initial placeholder strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class AmzBonusRoomChecker : MonoBehaviour {
    private const string SERVER_NAME_RF = "stats.example:60010";
    private static string brName = "brNA";
    private static string brStartDate = "brstNA";

    public IEnumerator checkBonusRoom(Action<bool> callback = null) {
        
        bool succeed = false;
        
        WWWForm form = new WWWForm();
        string url = "http://" + SERVER_NAME_RF + "/" + "hcchkbr" + "/";

        using (UnityWebRequest www = UnityWebRequest.Post(url, form)) {
            yield return www.SendWebRequest();

            if (www.isNetworkError) {
                Debug.Log(www.error);
            }
            else {
                string[] result = www.downloadHandler.text.Split(';');

                // A reply such as br;X;Y caches X and Y, and any fields after the third are
                // ignored. A short reply, a wrong tag or an empty field leaves the earlier cached
                // values unchanged.
                if (result.Length >= 3 && result[0] == "br" && result[1] != "" && result[2] != "") {
                    brName       = result[1];
                    brStartDate  = result[2];
                    succeed = true;
                }
                else {
                    Debug.Log("ABR request is failed!");
                }
            }
        }
        
        // This runs after the request is disposed. It passes false on a network error or a
        // rejected reply.
        callback?.Invoke(succeed);
        
    }

    public static string GetNextRoom() {
        return brName;
    }

    public static string GetNextRoomActivated() {
        return brStartDate;
    }
}
