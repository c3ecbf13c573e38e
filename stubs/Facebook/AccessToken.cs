// Stand-in for the Facebook SDK (Facebook.Unity): the signed-in player's access token, set by
// FB's login and cleared by LogOut.
namespace Facebook.Unity {
    public class AccessToken {
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; private set; }

        internal AccessToken(string userId) {
            UserId = userId;
        }
    }
}
