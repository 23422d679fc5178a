/*
 * Covers social features through data files in the game's data directory: messaging.json with its
 * inbox and sent lists, FacebookFriends.json and files under push. ConnectedOnTheMap saves level 4
 * progress with three lives, writes the inbox and restarts. It then connects through the dialog
 * and closes the notice. Tests check the connection reward, the leaderboard, the kept log-in,
 * invitations, life gifts and requests, a push bringing new messages, and senders that are not
 * friends.
 */
using System.IO;
using Renrebex.ColorSwitch.States;
using Renrebex.ColorSwitch.UI;
using Renrebex.ColorSwitch.Ui.Cell;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.Logic;
using SimpleJSON;
using UnityEngine;
using UserPrefs = Renrebex.Util.UserPrefs;
using Xunit;

namespace Game.Tests {
	public class SocialTests {
		/// <summary>
		/// Reads the balance of whichever game is running.
		/// </summary>
		static int Coins => TestGame.Main.CurrencyManager.CoinBalance;

		/// The map at level 4, with three lives and the inbox given, where the Facebook dialog
		/// offers itself; connected through it and its notice closed.
		static TestGame ConnectedOnTheMap (string inbox, TestGame game = null) {
			game = game ?? new TestGame ();
			UserPrefs.SetInt ("LevelManager.CurrentLevel", 4);
			UserPrefs.SetInt ("PushManager.Asked", 1);
			UserPrefs.SetInt ("MainGameLogic.Lives", 3);
			// The next life is an hour away, so the count stays at 3 until a friend's life
			// arrives.
			UserPrefs.SetString ("MainGameLogic.NextLifeTime", System.DateTime.UtcNow.AddHours (1).Ticks.ToString ());
			UserPrefs.SaveDelayed ();
			// The inbox is written before Restart, so the restarted game finds it.
			File.WriteAllText (Path.Combine (game.DataDirectory, "messaging.json"), "{\"inbox\":[" + inbox + "]}");
			game = game.Restart ().OpenMap ();
			Assert.IsType<FacebookConnectDialogStateController> (game.State (SceneSM.Layers.Dialog));
			game.Post (EventId.MsgFacebookDialogGetLoggedIn);
			Assert.IsType<FacebookConnectedNotificationDialogStateController> (game.State (SceneSM.Layers.Dialog));
			game.Post (EventId.MsgFacebookConnectedNotificationDialogOk);
			return game;
		}

		static string Message (string id, string sender, string type) {
			// Builds one inbox entry. The sender id goes in the addressee field, and the payload
			// is a JSON string nested inside, so its quotes are escaped twice.
			return "{\"id\":\"" + id + "\",\"addressee\":\"" + sender + "\",\"payload\":\"{\\\"type\\\":\\\"" + type + "\\\"}\",\"read\":false}";
		}

		static JSONNode Sent (TestGame game) {
			// Reads back the sent list the game wrote to messaging.json.
			return JSON.Parse (File.ReadAllText (Path.Combine (game.DataDirectory, "messaging.json"))) ["sent"];
		}

		[Fact]
		public void ConnectingEarnsCoinsAndThePostGameListsFriendsAtTheLevel () {
			using (TestGame game = EndTests.PlayLevel (1)) {
				game.TouchCell (0, 2, 60);
				int score = Renrebex.ColorSwitch.GameLogic.Board.GameManager.Instance.ScoreManager.Score;
				Assert.Equal ("Get 100 gold", game.Text ("GetGoldLabel"));
				// Logging in twice still pays once: 200 plus 100 gives 300, and the notice shows
				// +100.
				game.Post (EventId.MsgFacebookDialogGetLoggedIn);
				game.Post (EventId.MsgFacebookDialogGetLoggedIn);
				Assert.Equal (300, Coins);
				Assert.Equal ("+100", game.Text ("RewardAmountText"));
				game.Post (EventId.MsgFacebookConnectedNotificationDialogOk);
				Assert.Null (game.Find ("GetGoldLabel"));
				// The player stands third with their own score. The leaderboard holds 3 entries,
				// the first with 2600.
				Assert.Equal ("3. Player " + score, game.Text ("Friend3"));
				ScrollViewController leaderboard = game.Find ("LeaderboardScrollView").GetComponent<ScrollViewController> ();
				Assert.Equal (3, leaderboard.Count);
				LeaderboardCellData first = (LeaderboardCellData)leaderboard [0];
				Assert.Equal ("Cleo", first.FriendData.SocialFriend.DisplayName);
				Assert.Equal (2600, first.Score);

				// Inviting and confirming sends the invitation text through the SDK's app
				// requests.
				game.Post (GameEvents.InviteFriends);
				game.Post (EventId.MsgDialogConfirmOk);
				Assert.Contains ("Come and play with me!", Facebook.FacebookSdk.AppRequests);
			}
		}

		[Fact]
		public void TheLogInIsKeptWithItsFriendsAndTheRewardIsEarnedOnlyOnce () {
			// After the restart no connect dialog opens, the friend marker still stands on level
			// 3, and the balance stays 300, so the reward is not paid again.
			TestGame game = ConnectedOnTheMap ("");
			Assert.Equal (300, Coins);
			using (TestGame again = game.Restart ().OpenMap ()) {
				Assert.Null (again.State (SceneSM.Layers.Dialog));
				Assert.NotNull (TestGame.Find (again.Find ("Level3"), "FriendIndicator"));
				Assert.Equal (300, Coins);
			}
		}

		[Fact]
		public void LoggedInWithoutFriendsTheMapOffersInvitationsAtTheNextRun () {
			TestGame game = new TestGame ();
			// An empty friends list is written before connecting. No invitation follows at once;
			// the next run's map opens the invite dialog.
			File.WriteAllText (Path.Combine (game.DataDirectory, "FacebookFriends.json"), "[]");
			game = ConnectedOnTheMap ("", game);
			Assert.Null (game.State (SceneSM.Layers.Dialog));
			using (TestGame again = game.Restart ().OpenMap ()) {
				Assert.IsType<InviteFriendsDialogStateController> (again.State (SceneSM.Layers.Dialog));
			}
		}

		[Fact]
		public void AFriendsLifeIsAcceptedAndALifeSentBack () {
			using (TestGame game = ConnectedOnTheMap (Message ("m1", "1002", "LIFE_GIVE") + "," + Message ("m2", "1003", "LIFE_NEEDS"))) {
				// Two unread messages. Answering the gift takes lives from 3 to 4. Answering the
				// request empties the list and removes the badge and count.
				Assert.Equal ("2", game.Text ("MessagesCountText"));
				game.Post (GameEvents.MessageButton);
				Assert.Equal ("Ben sent you a life", game.Text ("Message0"));
				game.Post (EventId.MsgMessageAnswer, 0);
				Assert.Equal (4, TestGame.Main.MainGameLogic.Lives);
				Assert.Equal ("4", game.Text ("LivesText"));
				Assert.Equal ("Cleo asks for a life", game.Text ("Message0"));
				game.Post (EventId.MsgMessageAnswer, 0);
				Assert.Null (game.Find ("Message0"));
				game.Post (EventId.MsgCloseDialog);
				Assert.Null (game.Find ("MessagesCountBadge"));
				Assert.Null (game.Find ("MessagesCountText"));
				// The life sent back goes to the requesting sender.
				Assert.Equal ("1003", Sent (game) [0] ["recipient"].Value);
			}
		}

		[Fact]
		public void APushOfNewMessagesBringsThemToTheMapInALaterRun () {
			TestGame first = ConnectedOnTheMap ("");
			// After subscribing, a new inbox file alone shows nothing on the next tick. A push
			// file flagged for messages makes the following tick show the badge with a count of 1.
			TestGame.Main.PushManager.Subscribe ();
			using (TestGame game = first.Restart ().OpenMap ()) {
				File.WriteAllText (Path.Combine (game.DataDirectory, "messaging.json"), "{\"inbox\":[" + Message ("m1", "1002", "LIFE_GIVE") + "]}");
				game.Tick ();
				Assert.Null (game.Find ("MessagesCountBadge"));
				Directory.CreateDirectory (Path.Combine (game.DataDirectory, "push"));
				File.WriteAllText (Path.Combine (game.DataDirectory, "push", "1.json"), "{\"messages\":true}");
				game.Tick ();
				Assert.NotNull (game.Find ("MessagesCountBadge"));
				Assert.Equal ("1", game.Text ("MessagesCountText"));
			}
		}

		[Fact]
		public void UnknownSendersAreLeftOutAndAskingAgainWithinTheCooldownSendsNothing () {
			// A sender outside the friends list is not counted as unread. Asking friends for lives
			// sends 3 messages.
			using (TestGame game = ConnectedOnTheMap (Message ("m1", "9999", "LIFE_GIVE"))) {
				Assert.Equal (0, TestGame.Main.MessagingManager.UnreadMessageCount);
				game.Post (GameEvents.MessageButton);
				game.Post (EventId.MsgAskFriendsForLives);
				Assert.Equal (3, Sent (game).Count);
				// Asking again straight away adds nothing to the sent list.
				game.Post (EventId.MsgAskFriendsForLives);
				Assert.Equal (3, Sent (game).Count);
			}
		}
	}
}
