using Renrebex.ColorSwitch.GameLogic;
using Renrebex.Social.Network;

namespace Renrebex.ColorSwitch.Social {
    /// <summary>
    /// The Facebook prompts of the map, once a session: log in when not logged in yet, invite friends
    /// when logged in without any.
    /// </summary>
    public class FacebookLoginPopupManager {
        private const int LoginPopupLevel = 4;

        public SocialNetwork SocialNetwork { get; set; }

        public CsSocialUserManager SocialUserManager { get; set; }

        public LevelManager LevelManager { get; set; }

        public bool LoginAttemptDoneThisSession { get; set; }

        public bool CanOpenFbLoginDialog() {
            return !LoginAttemptDoneThisSession && SocialNetwork.SocialHelper.Available
                && !SocialNetwork.SocialHelper.LoggedIn && LevelManager.GetDisplayCurrentLevel() >= LoginPopupLevel;
        }

        public bool CanOpenFbInviteDialog() {
            return !LoginAttemptDoneThisSession && SocialNetwork.SocialHelper.LoggedIn && !SocialUserManager.HasAnyFriends;
        }
    }
}
