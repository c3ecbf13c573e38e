/*
 * Holds one friend's hashed ID, display name, profile sprite and per-level score and star pairs
 * parsed from server text, and answers highest-level and per-level score queries.
 */
using System.Collections.Generic;
using UnityEngine;

public class FacebookFriend
{
    private Sprite profilePicture;
    private string fbid_md5 = "";
    private string fbname = "";
    private Dictionary<int, KeyValuePair<int, int>> scoreMap;
    public FacebookFriend(string fbid_md5, string fbname)
    {
        this.fbid_md5 = fbid_md5;
        this.fbname = fbname;
        scoreMap = new Dictionary<int, KeyValuePair<int, int>>();
    }

    public int GetHighestLevel()
    {

        // Stays -1 when no scores were added.
        int level = -1;
        foreach (int lev in scoreMap.Keys)
        {
            level = Mathf.Max(level, lev);
        }
        return level;
    }

    public string GetFacebookID() { return fbid_md5; }

    public string GetFacebookName() { return fbname; }

    public void SetProfilePicture(Sprite sprite) { this.profilePicture = sprite; }
    public Sprite GetProfilePicture() { return profilePicture; }

    public void AddScoresFromServerData(string rawText)
    {
        string[] datas = rawText.Split(';');
        // Reads "level;score;stars" triples and ignores a trailing partial one, e.g.
        // "3;1200;2;5;800;1;" splits into seven parts and yields levels 3 and 5.
        for (int i = 0; i + 2 < datas.Length; i += 3)
        {
            // An empty field ends parsing; a repeated level makes Dictionary.Add throw, and
            // non-numeric text makes int.Parse throw.
            if (datas[i].Equals("") || datas[i + 1].Equals("") || datas[i + 2].Equals(""))
            {
                break;
            }
            int level = int.Parse(datas[i]);
            int score = int.Parse(datas[i + 1]);
            int stars = int.Parse(datas[i + 2]);
            scoreMap.Add(level, new KeyValuePair<int, int>(score, stars));
        }
    }

    public int GetScore(int levelNumber)
    {
        if (scoreMap.ContainsKey(levelNumber))
        {
            return scoreMap[levelNumber].Key;
        }
        return 0;
    }
}
