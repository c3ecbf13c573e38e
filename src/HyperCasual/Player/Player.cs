using System.Collections.Generic;
using UnityEngine;

namespace HyperCasual.Player {
    public class Player {
        const string LEVEL_NUMBER = "level-number";
        const string LAST_PLAYED_LEVEL_NUMBER = "last-played-level-number";
        const string LAST_COMPLETE_ROOM = "last-complete-room";
        const string SP_STATUS = "sp-status";

        readonly List<BoosterType> preLevelBoosterList = new List<BoosterType>();

        public int LevelNumber {
            get { return PlayerPrefs.GetInt(LEVEL_NUMBER, 1); }
            set { PlayerPrefs.SetInt(LEVEL_NUMBER, value); }
        }

        public int LastPlayedLevelNumber {
            get { return PlayerPrefs.GetInt(LAST_PLAYED_LEVEL_NUMBER, 0); }
            set { PlayerPrefs.SetInt(LAST_PLAYED_LEVEL_NUMBER, value); }
        }

        // The gems are the game's coins.
        public int Coins {
            get { return PlayerPrefs.GetInt(PlayerGems.KEY, 0); }
            set { PlayerPrefs.SetInt(PlayerGems.KEY, value); }
        }

        public int Lives {
            get { return PlayerPrefs.GetInt(PlayerLife.KEY, PlayerLife.MAX); }
            set { PlayerPrefs.SetInt(PlayerLife.KEY, value); }
        }

        public IReadOnlyList<BoosterType> PreLevelBoosterList {
            get { return preLevelBoosterList; }
        }

        public int GetLastCompleteRoom() {
            return PlayerPrefs.GetInt(LAST_COMPLETE_ROOM, 0);
        }

        public static void SetSPStatus(int status) {
            PlayerPrefs.SetInt(SP_STATUS, status);
        }

        public static int GetSPStatus() {
            return PlayerPrefs.GetInt(SP_STATUS, 0);
        }

        public void AddToPreLevelBoosterList(BoosterType boosterType) {
            preLevelBoosterList.Add(boosterType);
        }

        public void RemoveFromPreLevelBoosterList(BoosterType boosterType) {
            preLevelBoosterList.Remove(boosterType);
        }
    }
}
