/*
 * Covers the map's menus and dialogs: the music switch kept across runs, the push, GDPR and
 * rate-me prompts, the game wall muting the music, automatic news and how it waits for another
 * dialog, and the offline notices. MapAtLevel saves progress and can place a downloaded news file
 * before a restart, then opens the map and closes the connect dialog if it appeared. Results are
 * read from the dialog layers, UI texts, the first music AudioSource and lines caught by
 * TestGame.Log.
 */
using System.IO;
using Renrebex.ColorSwitch.Gameplay.Audio;
using Renrebex.ColorSwitch.States;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.ColorSwitch.Utils;
using Renrebex.Logic;
using UnityEngine;
using UserPrefs = Renrebex.Util.UserPrefs;
using Xunit;

namespace Game.Tests {
	public class MenuTests {
		/// <summary>
		/// Takes the first AudioSource under the audio manager as the music channel, so these
		/// asserts depend on that child order.
		/// </summary>
		static AudioSource Music (TestGame game) {
			return game.MainObject.GetComponentInChildren<GameAudioManager> ().GetComponentsInChildren<AudioSource> () [0];
		}

		/// <summary>
		/// An empty JSON object at news/auto.json under the persistent data path serves as the
		/// automatic news these tests download.
		/// </summary>
		static void DownloadAutoNews () {
			Directory.CreateDirectory (Path.Combine (Application.persistentDataPath, "news"));
			File.WriteAllText (Path.Combine (Application.persistentDataPath, "news", "auto.json"), "{}");
		}

		/// The map of a player at that level (asked about push notifications when it is 3 or more),
		/// with the automatic news' creative there or not, the Facebook dialog closed.
		static TestGame MapAtLevel (int level, bool autoNews = false) {
			TestGame game = new TestGame ();
			UserPrefs.SetInt ("LevelManager.CurrentLevel", level);
			// The flag is 1 only above level 3. At level 3 it stays 0, which is how the push test
			// gets its subscribe prompt.
			UserPrefs.SetInt ("PushManager.Asked", level > 3 ? 1 : 0);
			UserPrefs.SaveDelayed ();
			if (autoNews) {
				DownloadAutoNews ();
			}
			game = game.Restart ().OpenMap ();
			// The connect dialog shows only in some states. Closing it frees the Dialog layer for
			// the asserts that follow.
			if (game.State (SceneSM.Layers.Dialog) is FacebookConnectDialogStateController) {
				game.Post (EventId.MsgCloseDialog);
			}
			return game;
		}

		[Fact]
		public void TheMenuTurnsTheMusicOffForThisAndTheNextRun () {
			using (TestGame game = new TestGame ().OpenMap ()) {
				Assert.True (Music (game).isPlaying);
				game.Post (GameEvents.MenuButton);
				Assert.IsType<MenuDialogStateController> (game.State (SceneSM.Layers.Dialog));
				// The raw id is posted as it stands. The next assert expects it to bring up the
				// music confirmation.
				game.Post (-129878317);
				Assert.Equal ("Music is on. Turn it off?", game.Text ("Message"));
				game.Post (EventId.MsgDialogConfirmOk);
				Assert.False (Music (game).isPlaying);
				Assert.Null (game.State (SceneSM.Layers.Dialog));

				// The restart shows the choice was saved: the menu clip is loaded, but it stays
				// silent.
				using (TestGame next = game.Restart ()) {
					Assert.Equal ("MenuMusic", Music (next).clip.name);
					Assert.False (Music (next).isPlaying);
				}
			}
		}

		[Fact]
		public void PushGdprAndRateMeDoWhatTheyOffer () {
			using (TestGame game = MapAtLevel (3)) {
				Assert.IsType<PushSubscribeDialogStateController> (game.State (SceneSM.Layers.Dialog));
				Assert.Contains ("Push: subscribed", TestGame.Log (() => game.Post (EventId.MsgDialogConfirmOk)));
				game.Post (GameEvents.Gdpr);
				game.Post (EventId.MsgDialogConfirmOk);
				Assert.Equal (1, UserPrefs.GetInt (GdprDialogStateController.AcceptedPrefKey, 0));
			}
			// A fresh game already marked as asked keeps the push prompt out of the way. Level 25
			// is played, a cell touched and Continue posted, and five ticks let the rate-me pop-up
			// appear.
			TestGame asked = new TestGame ();
			UserPrefs.SetInt ("PushManager.Asked", 1);
			using (TestGame game = EndTests.PlayLevel (25, game: asked)) {
				game.TouchCell (0, 2, 60);
				game.Post (GameEvents.Continue);
				game.Tick (5);
				Assert.IsType<RateMeDialogStateController> (game.State (SceneSM.Layers.PopUp));
				Assert.Contains ("App: store page opened", TestGame.Log (() => game.Post (EventId.MsgDialogConfirmOk)));
				// Once the store page has opened, the rate dialog must not be offered again.
				Assert.False (CanOpenDialogManager.CanOpenRateThisAppDialog ());
			}
		}

		[Fact]
		public void TheGameWallOpensMutedAndClosingItBringsTheMusicBack () {
			using (TestGame game = new TestGame ().OpenMap ()) {
				// The captured log shows the wall opening. The music stays muted while the wall is
				// open and is unmuted when the dialog closes.
				Assert.Contains ("Game wall: shown", TestGame.Log (() => game.Post (GameEvents.Gamewall)));
				Assert.True (Music (game).mute);
				Assert.Contains ("Game wall: hidden", TestGame.Log (() => game.Post (EventId.MsgCloseDialog)));
				Assert.Null (game.State (SceneSM.Layers.Dialog));
				Assert.False (Music (game).mute);
			}
		}

		[Fact]
		public void AutomaticNewsPopsUpOnceFromLevelSeven () {
			// At level 7 with the news file present, the news opens at once. After it is closed
			// and two ticks pass, it does not come back. At level 6 no dialog opens at all.
			using (TestGame game = MapAtLevel (7, autoNews: true)) {
				Assert.Equal ("News: new levels are coming soon!", game.Text ("Message"));
				game.Post (EventId.MsgCloseDialog);
				game.Tick (2);
				Assert.IsNotType<NewsDialogStateController> (game.State (SceneSM.Layers.Dialog));
			}
			using (TestGame game = MapAtLevel (6, autoNews: true)) {
				Assert.Null (game.State (SceneSM.Layers.Dialog));
			}
		}

		[Fact]
		public void NewsWaitsWhileADialogIsOpen () {
			using (TestGame game = MapAtLevel (7)) {
				game.Post (GameEvents.MenuButton);
				// The news file arrives while the menu dialog is open. The news stays back through
				// two ticks and opens on the first tick after the menu closes.
				DownloadAutoNews ();
				game.Tick (2);
				Assert.IsType<MenuDialogStateController> (game.State (SceneSM.Layers.Dialog));
				game.Post (EventId.MsgCloseDialog);
				game.Tick ();
				Assert.IsType<NewsDialogStateController> (game.State (SceneSM.Layers.Dialog));
			}
		}

		[Fact]
		public void OfflineFreeCoinsAndNewsShowTheNoConnectionNotice () {
			// The variable is set for this test only and cleared in the finally block, so it does
			// not carry over to other tests in the same process.
			System.Environment.SetEnvironmentVariable ("GAME_OFFLINE", "1");
			try {
				using (TestGame game = MapAtLevel (7, autoNews: true)) {
					// Offline, the automatic news does not pop up even with its file present.
					// Asking for news shows the no-connection message. Free coins raise a
					// notification on the Notification layer and leave the Dialog layer empty.
					Assert.Null (game.State (SceneSM.Layers.Dialog));
					game.Post (GameEvents.News);
					Assert.Equal ("No connection. Please try again later.", game.Text ("Message"));
					game.Post (EventId.MsgDialogConfirmOk);
					game.Post (GameEvents.FreeCoins);
					Assert.IsType<NotificationDialogStateController> (game.State (SceneSM.Layers.Notification));
					Assert.Null (game.State (SceneSM.Layers.Dialog));
				}
			} finally {
				System.Environment.SetEnvironmentVariable ("GAME_OFFLINE", null);
			}
		}
	}
}
