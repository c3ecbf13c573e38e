using System;
using Facebook.Unity;

public static class FBLogin {
    public static void PromptForLogin(Action callback) {
        FB.LogInWithReadPermissions(() => {
            // The cloud save follows the Facebook player.
            HDFirebase.Instance.FacebookIsLoggedIn();
            callback();
        });
    }
}
