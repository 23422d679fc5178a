using System.Collections.Generic;
using Facebook;
using Renrebex.Grid.Iap.Purchase;
using Renrebex.Social.Network;

namespace Renrebex.ColorSwitch.Social {
    /// <summary>
    /// Logging in to Facebook: the player and friends join the social network's session, and the
    /// log-in change is told.
    /// </summary>
    public class FacebookHelper {
        public SocialNetwork SocialNetwork { get; set; }

        public GridPurchasingHelper GridPurchasingHelper { get; set; }

        public bool Available {
            get { return SocialNetwork.SocialHelper.Available; }
        }

        public void LogIn() {
            FacebookSdk.LogIn(OnLoggedIn);
        }

        private void OnLoggedIn(FacebookUser user, List<FacebookUser> friends) {
            var socialFriends = new List<SocialFriend>();
            foreach (var friend in friends) {
                socialFriends.Add(new SocialFriend(friend.Id, friend.Name));
            }
            SocialNetwork.SocialHelper.OnLoggedIn(new SocialFriend(user.Id, user.Name), socialFriends);
            GridPurchasingHelper.OnLoginStateChanged();
        }
    }
}
