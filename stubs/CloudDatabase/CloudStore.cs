// Stand-in for the cloud database server that keeps the saved games: signs one player in by id
// and keeps each player's saved values in memory by player id.
using System;
using System.Collections.Generic;

namespace CloudDatabase {
    public static class CloudStore {
        static readonly Dictionary<string, Dictionary<string, int>> states = new Dictionary<string, Dictionary<string, int>>();

        public static string UserId { get; private set; }

        public static void SignIn(string userId) {
            UserId = userId;
        }

        public static void SignOut() {
            UserId = null;
        }

        public static void Save(Dictionary<string, int> values) {
            states[UserId] = values;
        }

        public static void Load(Action<Dictionary<string, int>> callback) {
            Dictionary<string, int> values;
            callback(states.TryGetValue(UserId, out values) ? values : null);
        }

        public static void DeleteAll() {
            states.Clear();
        }
    }
}
