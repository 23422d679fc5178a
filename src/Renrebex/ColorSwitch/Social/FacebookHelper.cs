using System;
using System.Collections.Generic;
using Facebook;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.Purchasing;
using Renrebex.ColorSwitch.Ui.Cell;
using Renrebex.Grid.Iap;
using Renrebex.Grid.Iap.Purchase;
using Renrebex.Logic;
using Renrebex.Social.Network;

namespace Renrebex.ColorSwitch.Social {
    /// <summary>
    /// Logging in to Facebook: the player and friends join the social network's session and the
    /// game's friends, at the levels they have reached, and the log-in change is told; the first
    /// log-in earns the coins of its reward pack, once, and the connected notice shows them. Friends
    /// are invited by an app request, and a level's leaderboard is loaded from their scores.
    /// </summary>
    public class FacebookHelper {
        public SocialNetwork SocialNetwork { get; set; }

        public GridPurchasingHelper GridPurchasingHelper { get; set; }

        public CsSocialUserManager SocialUserManager { get; set; }

        public CSCurrencyManager CurrencyManager { get; set; }

        public GridIapPackManager GridIapPackManager { get; set; }

        public bool Available {
            get { return SocialNetwork.SocialHelper.Available; }
        }

        /// <summary>
        /// The coins of the log-in's reward pack.
        /// </summary>
        public int LoginRewardAmount {
            get { return CsPurchaseHelper.GetCurrencyAmount(IapPacks.FacebookLogin, GridIapPackManager.GetPack(IapPacks.FacebookLogin.Id)); }
        }

        public void LogIn() {
            FacebookSdk.LogIn(OnLoggedIn);
        }

        /// <summary>
        /// At start: a log-in kept from an earlier run is taken up (player, friends), with no reward or notice.
        /// </summary>
        public void Init() {
            FacebookSdk.ResumeLogIn(TakeUpLogIn);
        }

        private void TakeUpLogIn(FacebookUser user, List<FacebookUser> friends) {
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

        private void OnLoggedIn(FacebookUser user, List<FacebookUser> friends) {
            TakeUpLogIn(user, friends);
            var reward = 0;
            if (!CurrencyManager.CurrencyState.FacebookLoginRewarded && GridIapPackManager.Ready) {
                reward = LoginRewardAmount;
                CurrencyManager.GotFreeCurrency(CSCurrencyManager.Coins, reward, "reward", IapPacks.FacebookLogin.Id, true, false);
                CurrencyManager.SetFacebookLoginRewarded();
            }
            Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.Dialog, SceneSM.Enum.Dialog.FbConnectedNotification, reward);
        }

        public void InviteFriends(string message) {
            FacebookSdk.AppRequest(message);
        }

        /// <summary>
        /// The level's leaderboard: the player and the friends with a score there, best first.
        /// </summary>
        public void LoadLeaderboard(GameData gameData, int playerScore, Action<List<LeaderboardCellData>> onLoaded) {
            FacebookSdk.LoadScores(gameData.DisplayLevel, scores => {
                var cells = new List<LeaderboardCellData> { new LeaderboardCellData(new CsSocialUser { SocialFriend = SocialNetwork.SocialHelper.User }, playerScore) };
                foreach (var friend in SocialUserManager.Friends) {
                    int score;
                    if (scores.TryGetValue(friend.SocialId, out score)) {
                        friend.LevelData = new LevelStatsData(gameData.WorldIndex, gameData.StageIndex, gameData.LevelIndex, score, 0, 0, null);
                        cells.Add(new LeaderboardCellData(friend, score));
                    }
                }
                cells.Sort((a, b) => b.Score.CompareTo(a.Score));
                onLoaded(cells);
            });
        }
    }
}
