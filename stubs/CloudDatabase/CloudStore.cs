// Stand-in for the cloud database server that keeps the saved games: signs one player in by id
// and keeps each player's saved values in memory by player id.
using System;
using System.Collections.Generic;

namespace CloudDatabase {
    public static class CloudStore {
        static readonly Dictionary<string, Dictionary<string, int>> states = new Dictionary<string, Dictionary<string, int>>();

        static string userId;

        public static void SignIn(string userId) {
            CloudStore.userId = userId;
        }

        public static void SignOut() {
            userId = null;
        }

        public static void Save(Dictionary<string, int> values) {
            states[userId] = values;
        }

        public static void Load(Action<Dictionary<string, int>> callback) {
            Dictionary<string, int> values;
            callback(states.TryGetValue(userId, out values) ? values : null);
        }

        public static void DeleteAll() {
            states.Clear();
        }
    }
}
