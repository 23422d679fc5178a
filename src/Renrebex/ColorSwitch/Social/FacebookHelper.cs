using System.Collections.Generic;
using Facebook;
using Renrebex.Grid.Iap.Purchase;
using Renrebex.Social.Network;

namespace Renrebex.ColorSwitch.Social {
    /// <summary>
    /// Logging in to Facebook: the player and friends join the social network's session and the
    /// game's friends, at the levels they have reached, and the log-in change is told.
    /// </summary>
    public class FacebookHelper {
        public SocialNetwork SocialNetwork { get; set; }

        public GridPurchasingHelper GridPurchasingHelper { get; set; }

        public CsSocialUserManager SocialUserManager { get; set; }

        public bool Available {
            get { return SocialNetwork.SocialHelper.Available; }
        }

        public void LogIn() {
            FacebookSdk.LogIn(OnLoggedIn);
        }

        private void OnLoggedIn(FacebookUser user, List<FacebookUser> friends) {
            var socialFriends = new List<SocialFriend>();
            var users = new List<CsSocialUser>();
            foreach (var friend in friends) {
                var socialFriend = new SocialFriend(friend.Id, friend.Name) { ImageUrl = friend.Picture };
                socialFriends.Add(socialFriend);
                users.Add(new CsSocialUser { SocialFriend = socialFriend, SocialId = friend.Id, TradingId = friend.Id, DisplayLevel = friend.Level });
            }
            SocialNetwork.SocialHelper.OnLoggedIn(new SocialFriend(user.Id, user.Name), socialFriends);
            SocialUserManager.SetFriends(users);
            GridPurchasingHelper.OnLoginStateChanged();
        }
    }
}
