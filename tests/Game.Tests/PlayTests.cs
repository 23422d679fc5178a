/*
 * Drives board play on boards drawn with TestBoard.Draw. Play starts the level the way the map
 * starts a custom level: it fires the NextLevel trigger with a GameData, optionally taps a booster
 * in the pre-game, posts Play and ticks. Tests then set the bucket colour directly, touch cells
 * and read GameManager.Instance next to the scene objects and texts. They cover the colour remover
 * and its purchase, boxes, a power-up on an empty cell, the power bar, pre-game boosters, hints,
 * the good-chance popup and the development next-bucket button.
 */
using Renrebex.ColorSwitch.ConfigDef;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Block.Controllers;
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.States;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.ColorSwitch.States.Scene;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;
using Renrebex.Ui;
using UserPrefs = Renrebex.Util.UserPrefs;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	public class PlayTests {
		/// <summary>
		/// Read on each use, so it refers to the GameManager of whichever game is running.
		/// </summary>
		static GameManager Game => GameManager.Instance;

		/// A drawn level with a star far off to score, started as the map starts a custom level, through its
		/// pre-game, by a player who has reached level 21, so the power-ups are unlocked.
		static TestGame Play (CSLevelData level, string booster = null) {
			// The star scores of 10000, 20000 and 30000 put the Star1 goal far out of reach for
			// these small boards.
			level.Goals.Add (new CSLevelData.Goal { Type = GoalType.Star1 });
			level.StarScores = new[] { 10000, 20000, 30000 };
			TestGame first = new TestGame ();
			// Saved before Restart, so the restarted game treats the player as having reached
			// level 21.
			UserPrefs.SetInt ("LevelManager.CurrentLevel", 21);
			UserPrefs.SaveDelayed ();
			TestGame game = first.Restart ().OpenMap ();
			// The trigger carries the drawn level inside a GameData, and the single tick lets its
			// pre-game build before any booster is tapped.
			TestGame.States.SetParameterIntTrigger ((int)GameSceneStateMachine.Game, (int)GameStateTriggers.NextLevel,
				new GameData (level, 1, 0, 0, 21, BackgroundTextureType.A));
			game.Tick ();
			if (booster != null) {
				game.Tap (booster);
			}
			game.Post (GameEvents.Play);
			game.Tick (2);
			return game;
		}

		/// <summary>
		/// Counts the blocks of one colour over every row of the board data, skipping empty cells,
		/// which hold null.
		/// </summary>
		static int CountOnBoard (ColorType color) {
			int count = 0;
			foreach (GameBlockData[] row in Game.BoardLogic.GetAllBlocksData) {
				foreach (GameBlockData block in row) {
					count += block != null && block.ColorType == color ? 1 : 0;
				}
			}
			return count;
		}

		[Fact]
		public void TheColourRemoverTakesAColourOffTheBoardAndWithNoneLeftItsPackIsBought () {
			using (TestGame game = Play (TestBoard.Draw (
				". . . .",
				"R . G .",
				"B R G R",
				"R B R B"))) {
				Assert.NotNull (game.Find ("ColorRemoverPowerUp"));
				game.Tap ("ColorRemoverPowerUp");
				Assert.Equal (PowerUpType.ColorRemover, Game.PowerUpManager.GetActivatedPowerUp ());

				// With the remover active, touching the red cell removes every red block, takes
				// the stock to 0 and switches the power-up off.
				game.TouchCell (2, 0, 60);
				Assert.Equal (0, CountOnBoard (ColorType.Red));
				Assert.Null (game.Find ("[R](0,0)"));
				Assert.Equal (0, TestGame.Main.BoosterManager.GetBoosterAmount (BoosterType.ColorRemover));
				Assert.Equal (PowerUpType.None, Game.PowerUpManager.GetActivatedPowerUp ());

				// With none left, the same tap opens the purchase dialog. Buying the first pack
				// spends coins, refills the stock, updates the amount shown on the button and
				// activates the remover at once.
				int coins = TestGame.Main.CurrencyManager.CoinBalance;
				game.Tap ("ColorRemoverPowerUp");
				Assert.IsType<BoosterPurchaseSceneStateController> (game.State (SceneSM.Layers.Dialog));
				game.Post (EventId.MsgBoosterPurchaseSceneOk, (int)BoosterPurchaseSceneStateController.BoosterPurchaseType.First);
				game.Tick (3);
				Assert.Null (game.State (SceneSM.Layers.Dialog));
				Assert.True (TestGame.Main.CurrencyManager.CoinBalance < coins);
				Assert.True (TestGame.Main.BoosterManager.GetBoosterAmount (BoosterType.ColorRemover) > 0);
				Assert.Equal (TestGame.Main.BoosterManager.GetBoosterAmount (BoosterType.ColorRemover).ToString (),
					TestGame.Find (game.Find ("ColorRemoverPowerUp"), "BoosterAmountText").GetComponent<UnityEngine.UI.Text> ().text);
				Assert.Equal (PowerUpType.ColorRemover, Game.PowerUpManager.GetActivatedPowerUp ());
			}
		}

		/// A box shows only its current layer, and when its last layer bursts the block inside shows and the box goal counts it.
		[Fact]
		public void ABoxShowsItsLayerAndItsBlockOnceItIsGone () {
			CSLevelData level = TestBoard.Draw (
				". . . .",
				"Y1 . . .",
				"B B . R2");
			level.Goals.Add (new CSLevelData.Goal { Type = GoalType.ClearBoxes, Count = 2 });
			using (TestGame game = Play (level)) {
				// Cells are found by their content and position. The two-layer box shows a single
				// renderer, the one for its current layer.
				Transform box = TestGame.Find (game.Find ("[2](0,3)"), "Box(Clone)");
				Assert.Equal (new[] { "BoxRenderers1" }, System.Array.ConvertAll (box.GetComponentsInChildren<Renrebex.ColorSwitch.GameLogic.Block.BlockRenderer> (), r => r.name));
				// Bursting the blue pair peels one layer off each box. The one-layer box opens to
				// show its yellow block, the other drops to "[1]", and the box goal counts 1 of 2.
				Game.BucketManager.SetBucketColor (ColorType.Blue);
				game.TouchCell (0, 2, 60);
				Assert.Null (TestGame.Find (game.Find ("[Y](0,0)"), "Box(Clone)"));
				box = TestGame.Find (game.Find ("[1](0,3)"), "Box(Clone)");
				Assert.Equal (new[] { "BoxRenderers0" }, System.Array.ConvertAll (box.GetComponentsInChildren<Renrebex.ColorSwitch.GameLogic.Block.BlockRenderer> (), r => r.name));
				Assert.Equal ("Yellow", TestGame.Find (game.Find ("[Y](0,0)"), "BlockRenderer").GetComponent<SpriteRenderer> ().sprite.name);
				Assert.Equal ("1", TestGame.Find (game.Find ("GameModeGoal1"), "ValueText").GetComponent<UnityEngine.UI.Text> ().text);
			}
		}

		[Fact]
		public void APowerUpOnACellWithoutATargetIsNotSpent () {
			using (TestGame game = Play (TestBoard.Draw (
				". . . .",
				"R B G R"))) {
				// The bomb touches an empty cell, so the log reports NotInBounds. The stock stays
				// at 1, and the power-up stays active for another cell.
				game.Tap ("BombPowerUp");
				string log = TestGame.Log (() => game.TouchCell (1, 1, 5));
				Assert.Contains ("NotInBounds", log);
				Assert.Equal (1, TestGame.Main.BoosterManager.GetBoosterAmount (BoosterType.BlockRemover));
				Assert.Equal (PowerUpType.BlockRemover, Game.PowerUpManager.GetActivatedPowerUp ());
			}
		}

		/// Each block that bursts charges the bar by one; full, it turns a block where it bursts
		/// into a rainbow star.
		[Fact]
		public void ThePowerBarGivesARainbowPieceOnceItIsFull () {
			CSLevelData level = TestBoard.Draw (
				". . . . . . . .",
				"R R Y . G G B B");
			// With a bar of 4 points, the green burst of three blocks reads 3/4 and uses no bar.
			// The blue burst then fills it, one bar is used and no yellow block is left.
			level.PowerBarPoints = 4;
			using (TestGame game = Play (level)) {
				Game.BucketManager.SetBucketColor (ColorType.Green);
				game.TouchCell (0, 3, 60);
				Assert.Equal (0, Game.PowerBarsUsed);
				Assert.Equal ("3/4", TestGame.Find (game.Find ("BottomPanelController"), "ProgressText").GetComponent<UnityEngine.UI.Text> ().text);
				Game.BucketManager.SetBucketColor (ColorType.Blue);
				game.TouchCell (0, 5, 60);
				Assert.Equal (1, Game.PowerBarsUsed);
				Assert.Equal (0, CountOnBoard (ColorType.Yellow));

				// The info popup opens on the menu-bar message and closes on back, leaving no
				// dialog behind.
				game.Post ((int)MenuBarMessages.EVENT_ON_INFO_CLICKED);
				Assert.NotNull (game.Find ("InfoPopup"));
				game.Post ((int)MsgEventMessages.EVENT_ON_BACK);
				Assert.Null (game.Find ("InfoPopup"));
				Assert.Null (game.State (SceneSM.Layers.Dialog));
			}
		}

		[Fact]
		public void ABoosterEquippedInThePreGameStandsOnTheBoardWhenPlayStarts () {
			using (TestGame game = Play (TestBoard.Draw (
				". . . . . .",
				"R G B Y R G",
				"G B Y R G B"), "Boosters1")) {
				// Thirty ticks after Play the board is in play. The equipped directional booster
				// is counted as used, its stock is 0, and every block view counted together holds
				// exactly two line blocks.
				game.Tick (30);
				Assert.IsType<GamePlaySceneStateController> (game.State (SceneSM.Layers.Base));
				Assert.Equal (1, Game.BoostersDirectionalUsed);
				Assert.Equal (0, TestGame.Main.BoosterManager.GetBoosterAmount (BoosterType.TwoDirectionalRemover));
				int lines = 0;
				foreach (AbstractBlockController view in Game.Board.GetComponentsInChildren<AbstractBlockController> ()) {
					lines += view.Data.BlockType == BlockType.LineHorizontal || view.Data.BlockType == BlockType.LineVertical ? 1 : 0;
				}
				Assert.Equal (2, lines);
			}
		}

		/// The hint glows on the block where the bucket piece matches.
		[Fact]
		public void IdlingHintsTheSuggestedCellUntilATouch () {
			using (TestGame game = Play (TestBoard.Draw (
				". . .",
				"R R G"))) {
				// Hinting is restarted after the colour is set, so the hint is worked out for red.
				// 170 idle ticks bring the glow, and a touch removes it within one tick.
				Game.StopHinting ();
				Game.BucketManager.SetBucketColor (ColorType.Red);
				Game.StartHinting ();
				Assert.Null (game.Find ("GlowBlockRenderer"));
				game.Tick (170);
				Assert.NotNull (game.Find ("GlowBlockRenderer"));
				Engine.Touch ("down", new Vector2 (10f, 10f));
				game.Tick ();
				Assert.Null (game.Find ("GlowBlockRenderer"));
			}
		}

		[Fact]
		public void AGoodChanceOpensItsPopupAfterTheIdleTimeAndBackClosesIt () {
			CSLevelData level = TestBoard.Draw (
				". . . . .",
				". . R . .",
				"R R Y R R");
			// One good chance per level, due after one second idle; 40 ticks reach it. Back closes
			// the popup and leaves no dialog.
			level.GoodChanceMaxPerLvl = 1;
			level.GoodChanceTimeToShow = 1f;
			using (TestGame game = Play (level)) {
				Game.StopHinting ();
				Game.BucketManager.SetBucketColor (ColorType.Red);
				Game.StartHinting ();
				game.Tick (40);
				Assert.NotNull (game.Find ("GoodChancePopupController"));
				game.Post ((int)MsgEventMessages.EVENT_ON_BACK);
				Assert.Null (game.Find ("GoodChancePopupController"));
				Assert.Null (game.State (SceneSM.Layers.Dialog));

				// A second manager built with null for its first two arguments reports no open
				// popup. OnBlockPlaced and StopHinting must run on it without throwing.
				GoodChanceManager withoutPopup = new GoodChanceManager (null, null, Game.BoardLogic, level, Game.BucketManager, TestGame.Main.Universe);
				Assert.False (withoutPopup.IsGoodChancePopupOpen);
				withoutPopup.OnBlockPlaced ();
				withoutPopup.StopHinting ();
			}
		}

		[Fact]
		public void TheDebugButtonOfADevelopmentBuildTakesTheBucketToItsNextPiece () {
			// Set for this test only and cleared in the finally block, so later tests run as a
			// normal build.
			System.Environment.SetEnvironmentVariable ("GAME_DEVEL", "1");
			try {
				using (TestGame game = new TestGame ().OpenLevel (1)) {
					// The button replaces the BucketData object. The current block's sprite is
					// then named after its primary block's colour.
					BucketData before = Game.BucketManager.BucketData;
					game.Tap ("DevelGamePlayNextBucketButton");
					Assert.NotSame (before, Game.BucketManager.BucketData);
					Assert.Equal (Game.BucketManager.BucketData.PrimaryBlockData.ColorType.ToString (),
						TestGame.Find (game.Find ("BucketController"), "BlockCurrent").GetComponent<SpriteRenderer> ().sprite.name);
				}
			} finally {
				System.Environment.SetEnvironmentVariable ("GAME_DEVEL", null);
			}
		}
	}
}
