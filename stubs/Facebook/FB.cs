// Stand-in for the Facebook SDK (Facebook.Unity): initialises at once, signs in one local player
// (the machine's user) until LogOut, and prints the app events it is sent.
using System;

namespace Facebook.Unity {
    public static class FB {
        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        public static void Init(Action onInitComplete) {
            IsInitialized = true;
            onInitComplete();
        }

        public static void LogInWithReadPermissions(Action callback) {
            AccessToken.CurrentAccessToken = new AccessToken(Environment.UserName);
            callback();
        }

        public static void LogOut() {
            AccessToken.CurrentAccessToken = null;
        }

        public static void LogAppEvent(string logEvent) {
            Console.WriteLine("App event: " + logEvent);
        }
    }
}
