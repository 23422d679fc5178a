using System.Collections.Generic;
using Renrebex.Common;

namespace Renrebex.Social.Network {
    /// <summary>
    /// The player's session on the social network: available while online, logged in once the network
    /// has answered a log-in with the player and friends.
    /// </summary>
    public class SocialHelper {
        public bool Available {
            get { return AppPlugin.IsNetworkAvailable; }
        }

        public bool LoggedIn {
            get { return User != null; }
        }

        public SocialFriend User { get; private set; }

        public List<SocialFriend> Friends { get; private set; } = new List<SocialFriend>();

        public void OnLoggedIn(SocialFriend user, List<SocialFriend> friends) {
            User = user;
            Friends = friends;
        }
    }
}
