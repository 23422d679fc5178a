/*
 * Plays levels to their end and checks what follows: winning, running out of moves, leaving
 * mid-level, resuming after a restart, buying lives and finishing a world. Most tests go through
 * PlayLevel. It opens the map, hands the scene state machine a small drawn level through its
 * next-level trigger, starts play and forces the bucket colour. Touches then drive the board until
 * a new controller sits on the base layer. Assertions read layer states, UI texts and the shared
 * managers. Lives start at MaxLives; a lost, quit or declined level leaves 4.
 */
using Renrebex.ColorSwitch;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.States;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.ColorSwitch.States.Scene;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;
using UserPrefs = Renrebex.Util.UserPrefs;
using Xunit;

namespace Game.Tests {
	public class EndTests {
		static GameManager Game => GameManager.Instance;

		/// The player's level, drawn: R R . G with a red piece in the bucket, one match away from
		/// its star; with one move, a yellow piece misses.
		internal static TestGame PlayLevel (int displayLevel, int moves = 5, TestGame game = null) {
			// With no game given, a new one is made. For levels past the first, the current level
			// is saved and the game restarted so the map opens there.
			game = game ?? new TestGame ();
			if (displayLevel > 1) {
				UserPrefs.SetInt ("LevelManager.CurrentLevel", displayLevel);
				UserPrefs.SaveDelayed ();
				game = game.Restart ();
			}
			game.OpenMap ();
			CSLevelData level = TestBoard.Draw (
				". . . .",
				"R R . G");
			// The move count limits how long the level lasts. Its one goal is Star1 with
			// thresholds 30, 100 and 200, and a win below shows a score above 30.
			level.Moves = moves;
			level.Goals.Add (new CSLevelData.Goal { Type = GoalType.Star1 });
			level.StarScores = new[] { 30, 100, 200 };
			// The level's index in its world is the display level minus the world's first display
			// level, e.g. 0 for display level 1 in the first world.
			CSWorldData world = TestGame.Main.LevelManager.WorldOfDisplayLevel (displayLevel);
			TestGame.States.SetParameterIntTrigger ((int)GameSceneStateMachine.Game, (int)GameStateTriggers.NextLevel,
				new GameData (level, world.WorldIndex, 0, displayLevel - world.FirstDisplayLevel, displayLevel, world.Background));
			// One tick lets the trigger take effect, Play leaves the pre-game, and two more ticks
			// put the board in play before the bucket colour is set.
			game.Tick ();
			game.Post (GameEvents.Play);
			game.Tick (2);
			Game.BucketManager.SetBucketColor (ColorType.Red);
			return game;
		}

		[Fact]
		public void AWonLevelIsKeptCountedUpAndUnlocksTheNextOnTheMap () {
			using (TestGame game = PlayLevel (1)) {
				// One red piece at (0,2) completes the red row and wins at once; moves left reads
				// 0 on the won screen.
				game.TouchCell (0, 2, 60);
				Assert.IsType<GameWonSceneStateController> (game.State (SceneSM.Layers.Base));
				Assert.Equal (0, Game.BoardLogic.GoalManager.MovesLeft);
				int score = Game.ScoreManager.Score;
				Assert.True (score > 30);
				game.Tick (40);
				Assert.Equal ("Score " + score, game.Text ("ScoreLabel"));
				Assert.NotNull (game.Find ("StarsWonStars0"));
				// Winning level 1 moves the current display level to 2 and stores the score as
				// level 1's high score.
				Assert.Equal (2, TestGame.Main.LevelManager.CurrentDisplayLevel);
				Assert.Equal (score, TestGame.Main.LevelManager.GetLevelStats (1).HighScore);

				game.Post (GameEvents.Continue);
				game.Tick (3);
				Assert.IsType<LevelTreeSceneStateController> (game.State (SceneSM.Layers.Base));
				Assert.NotNull (TestGame.Find (game.Find ("Level2"), "ContainerCurrent"));
				Assert.NotNull (TestGame.Find (game.Find ("CharacterUiController"), "Pieces0"));
				Assert.Null (TestGame.Find (game.Find ("CharacterUiController"), "Pieces1"));
				Assert.False (game.Find ("UiController").GetComponent<LevelTreeSceneStateUiController> ().Data.CompleteLevelInfo.LevelUp);
				// The current level still reads 2 after a restart, so the advance was saved.
				using (TestGame again = game.Restart ()) {
					Assert.Equal (2, TestGame.Main.LevelManager.CurrentDisplayLevel);
				}
			}
		}

		[Fact]
		public void OutOfMovesMoreMovesAreOfferedAndDeclinedTheLevelIsLostWithALife () {
			using (TestGame game = PlayLevel (1, 1)) {
				Game.BucketManager.SetBucketColor (ColorType.Yellow);
				game.TouchCell (0, 2, 20);
				Assert.IsType<SaveMeSceneStateController> (game.State (SceneSM.Layers.Base));
				// The save-me offer is five extra moves at the price shown in the label.
				Assert.Equal ("+5", game.Text ("ExtraMovesAtlasText"));
				Assert.Equal ("90 [0]", game.Text ("ExtraMovesPriceLabel"));

				game.Post (EventId.MsgDialogConfirmOk);
				Assert.IsType<GamePlaySceneStateController> (game.State (SceneSM.Layers.Base));
				Assert.Equal (5, Game.BoardLogic.GoalManager.MovesLeft);
				// 200 - 90 = 110: accepting spends 90 coins for the five moves.
				Assert.Equal (110, TestGame.Main.CurrencyManager.CoinBalance);

				// Alternating yellow and blue at (1,0) uses all five extra moves without a win, so
				// the offer appears again.
				for (int move = 0; move < 5; move++) {
					Game.BucketManager.SetBucketColor (move % 2 == 0 ? ColorType.Yellow : ColorType.Blue);
					game.TouchCell (1, 0, 20);
				}
				Assert.IsType<SaveMeSceneStateController> (game.State (SceneSM.Layers.Base));
				// Declining this offer loses the level, leaving 4 lives, and the lost screen
				// offers a replay.
				game.Post (EventId.MsgConfirmDialogCancel);
				Assert.IsType<GameLostSceneStateController> (game.State (SceneSM.Layers.Base));
				Assert.Equal (4, TestGame.Main.MainGameLogic.Lives);
				Assert.NotNull (game.Find ("ReplayButton"));

				game.Post (GameEvents.Replay);
				Assert.IsType<PreGameSceneStateController> (game.State (SceneSM.Layers.Base));
				Assert.Equal ("Level 1", game.Text ("LevelText"));
			}
		}

		[Fact]
		public void LeavingALevelAfterAMoveCostsALife () {
			using (TestGame game = PlayLevel (1)) {
				Game.BucketManager.SetBucketColor (ColorType.Yellow);
				game.TouchCell (1, 0, 20);
				// Back after a move asks before leaving and shows a warning that a life will be
				// lost.
				game.Post ((int)MsgEventMessages.EVENT_ON_BACK);
				Assert.IsType<ExitAppDialogStateController> (game.State (SceneSM.Layers.Dialog));
				Assert.NotNull (game.Find ("LifeLostWarning"));
				game.Post (EventId.MsgDialogConfirmOk);
				Assert.IsType<LevelTreeSceneStateController> (game.State (SceneSM.Layers.Base));
				Assert.Equal (4, TestGame.Main.MainGameLogic.Lives);
				// Confirming returns to the map instead of quitting, so the game's quit count
				// stays 0.
				Assert.Equal (0, game.Quits);
				game.Post (-252702037);
				Assert.Equal ("4", game.Text ("EnergyNumText"));
				// The pattern accepts 20:00 to 39:59 on the next-life timer.
				Assert.Matches (@"^[23]\d:\d\d$", game.Text ("EnergyTimerText"));
			}
		}

		[Fact]
		public void ALevelLeftInPlayIsOfferedAtTheNextStartAndResumes () {
			using (TestGame game = new TestGame ().OpenLevel (1)) {
				game.Post (GameEvents.Play);
				game.Tick (2);
				// Restarting while a level is in play offers to restore it. Accepting returns to
				// play on the same level with the dialog closed.
				using (TestGame again = game.Restart ()) {
					again.Tick ();
					Assert.IsType<RestoreStateDialogStateController> (again.State (SceneSM.Layers.Dialog));
					again.Post (EventId.MsgDialogConfirmOk);
					again.Tick (3);
					Assert.IsType<GamePlaySceneStateController> (again.State (SceneSM.Layers.Base));
					Assert.Equal (1, Game.GameData.DisplayLevel);
					Assert.Null (again.State (SceneSM.Layers.Dialog));
					// Declining the restore on the next start costs a life.
					using (TestGame third = again.Restart ()) {
						third.Tick ();
						third.Post (EventId.MsgConfirmDialogCancel);
						Assert.Null (third.State (SceneSM.Layers.Dialog));
						Assert.Equal (4, TestGame.Main.MainGameLogic.Lives);
					}
				}
			}
		}

		[Fact]
		public void WithoutLivesALevelOffersLivesForCoins () {
			using (TestGame game = new TestGame ()) {
				// No lives and the next one an hour away, so tapping a level offers lives for
				// coins instead of opening it.
				UserPrefs.SetInt ("MainGameLogic.Lives", 0);
				UserPrefs.SetString ("MainGameLogic.NextLifeTime", System.DateTime.UtcNow.AddHours (1).Ticks.ToString ());
				UserPrefs.SaveDelayed ();
				using (TestGame again = game.Restart ().OpenMap ()) {
					again.Tap ("Level1");
					Assert.IsType<LifePurchaseDialogStateController> (again.State (SceneSM.Layers.Dialog));
					Assert.Equal ("0", again.Text ("LivesText"));
					Assert.Equal ("100", again.Text ("PriceText"));
					again.Post (EventId.MsgPurchaseProcess);
					again.Tick ();
					Assert.Null (again.State (SceneSM.Layers.Dialog));
					// Buying refills lives to the maximum for 100 coins, leaving 200 - 100 = 100.
					Assert.Equal (MainGameLogic.MaxLives, TestGame.Main.MainGameLogic.Lives);
					Assert.Equal (100, TestGame.Main.CurrencyManager.CoinBalance);
				}
			}
		}

		[Fact]
		public void BackOnAWonLevelAsksBeforeGoingOnToTheMap () {
			using (TestGame game = PlayLevel (1)) {
				game.TouchCell (0, 2, 60);
				Assert.IsType<GameWonSceneStateController> (game.State (SceneSM.Layers.Base));
				// Back on the won screen asks before going on. Going on reaches the map with no
				// life lost.
				game.Post ((int)MsgEventMessages.EVENT_ON_BACK);
				Assert.IsType<ContinueToPlayDialogStateController> (game.State (SceneSM.Layers.Dialog));
				game.Post (EventId.MsgContinueToPlayDialogContinue);
				Assert.IsType<LevelTreeSceneStateController> (game.State (SceneSM.Layers.Base));
				Assert.Equal (MainGameLogic.MaxLives, TestGame.Main.MainGameLogic.Lives);
			}
		}

		/// The last playable level finishes its world too, and the player goes on into the last ("coming soon") world.
		[Theory]
		[InlineData (12, 1)]
		[InlineData (34, 3)]
		public void FinishingAWorldAsksForItsRatingAndGoesOnToTheNextWorld (int lastLevel, int world) {
			// After winning, going on shows the finished world and its rating panel.
			using (TestGame game = PlayLevel (lastLevel)) {
				game.TouchCell (0, 2, 60);
				game.Post (GameEvents.Continue);
				game.Tick (5);
				Assert.NotNull (game.Find ("World" + world));
				Assert.NotNull (game.Find ("EmojiPanel"));
				game.Post (-146129961, 2);
				game.Tick (40);
				// The rating is read back by index world - 1, e.g. index 0 for the object named
				// World1. After it the next world appears and the panel is gone.
				Assert.Equal (3, Renrebex.ColorSwitch.Utils.OutfitRatingHelper.GetRating (world - 1));
				Assert.NotNull (game.Find ("World" + (world + 1)));
				Assert.Null (game.Find ("EmojiPanel"));
			}
		}
	}
}
