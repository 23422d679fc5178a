/*
 * Tests the level flow and drawing of a running game: the pre-game's boosters, touching pieces
 * onto level 1, refused placements, block sprite choice, mapping between touch points and cells,
 * shipped level data, and whether the board's view matches its logic after each move. Board cells
 * are found by object names of the form [colour](row,column), and texts through named UI objects.
 * Levels past the first are reached by saving the current level and restarting.
 */
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Block;
using Renrebex.ColorSwitch.GameLogic.Block.Controllers;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.GameLogic.Level.Data;
using Renrebex.ColorSwitch.States;
using Renrebex.ColorSwitch.States.Scene;
using Renrebex.ColorSwitch.UI;
using Renrebex.Logic;
using UserPrefs = Renrebex.Util.UserPrefs;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	public class LevelTests {
		/// <summary>
		/// Text of a named child under a named parent object.
		/// </summary>
		static string Shown (TestGame game, string parent, string name) {
			return TestGame.Find (game.Find (parent), name).GetComponent<UnityEngine.UI.Text> ().text;
		}

		/// Level 1 as it ships, with a blue piece in the bucket: rows 0 and 1 hold
		/// Y Y B G Y G and B G B B G B.
		static TestGame PlayLevel1 () {
			TestGame game = new TestGame ().OpenLevel (1);
			game.Post (GameEvents.Play);
			game.Tick (2);
			GameManager.Instance.BucketManager.SetBucketColor (ColorType.Blue);
			return game;
		}

		[Fact]
		public void ThePreGameShowsTheLevelAndItsBoostersAndPlaySpendsTheEquippedOne () {
			using (TestGame game = new TestGame ()) {
				UserPrefs.SetInt ("LevelManager.CurrentLevel", 8);
				UserPrefs.SaveDelayed ();
				using (TestGame again = game.Restart ().OpenLevel (8)) {
					Assert.IsType<PreGameSceneStateController> (again.State (SceneSM.Layers.Base));
					Assert.Equal ("Level 8", again.Text ("LevelText"));
					Assert.NotNull (again.Find ("Goal1UiController"));
					Assert.NotNull (TestGame.Find (again.Find ("Boosters1"), "LockImage"));
					Assert.Null (TestGame.Find (again.Find ("Boosters0"), "LockImage"));

					// Each tap on Boosters0 toggles it: equipped, its text shows 0 left;
					// unequipped, 1. Boosters1 is locked, and the last tap equips Boosters0 again
					// before Play.
					again.Tap ("Boosters0");
					again.Tick ();
					Assert.Equal ("0", Shown (again, "Boosters0", "BoosterAmountText"));
					again.Tap ("Boosters0");
					again.Tick ();
					Assert.Equal ("1", Shown (again, "Boosters0", "BoosterAmountText"));
					again.Tap ("Boosters1");
					again.Tap ("Boosters0");
					again.Post (GameEvents.Play);
					again.Tick (40);

					// Play spent the one equipped rainbow booster; the locked booster kept its 1.
					Assert.IsType<GamePlaySceneStateController> (again.State (SceneSM.Layers.Base));
					Assert.Equal (0, TestGame.Main.BoosterManager.GetBoosterAmount (BoosterType.RainbowBlock));
					Assert.Equal (1, TestGame.Main.BoosterManager.GetBoosterAmount (BoosterType.TwoDirectionalRemover));
				}
			}
		}

		[Fact]
		public void APieceTouchedOntoTheBoardMatchesAndThePanelsShowTheMove () {
			using (TestGame game = PlayLevel1 ()) {
				// Cell (0,2) of level 1 is blue, and its renderer child uses the Blue sprite.
				Assert.Equal ("[Blue]", "[" + TestGame.Find (game.Find ("[B](0,2)"), "BlockRenderer").GetComponent<SpriteRenderer> ().sprite.name + "]");
				Assert.Equal ("25", game.Text ("MovesText"));

				// Blue at (2,2) lines up with the blues at (1,2) and (0,2). The match removes
				// both, scores 30 and uses one move.
				game.TouchCell (2, 2, 30);

				Assert.IsType<GamePlaySceneStateController> (game.State (SceneSM.Layers.Base));
				Assert.Null (game.Find ("[B](0,2)"));
				Assert.Null (game.Find ("[B](1,2)"));
				Assert.Equal ("24", game.Text ("MovesText"));
				Assert.Equal ("30", game.Text ("ScoreNumberText"));
				BlockData next = GameManager.Instance.BucketManager.BucketData.PrimaryBlockData;
				// The bucket shows its next piece by a sprite named after that piece's colour.
				Assert.Equal (next.ColorType.ToString (), TestGame.Find (game.Find ("BucketController"), "BlockCurrent").GetComponent<SpriteRenderer> ().sprite.name);
			}
		}

		[Fact]
		public void APlacementTheRulesRefuseSaysWhyAndUsesNoMove () {
			using (TestGame game = PlayLevel1 ()) {
				// (1,3) already holds a blue block. The placement is refused with a logged reason,
				// no move is spent and the block stays.
				string log = TestGame.Log (() => game.TouchCell (1, 3, 5));
				Assert.Contains ("Board: no place at (1,3): RejectedBySameBlock", log);
				Assert.IsType<GamePlaySceneStateController> (game.State (SceneSM.Layers.Base));
				Assert.Equal (25, GameManager.Instance.BoardLogic.GoalManager.MovesLeft);
				Assert.NotNull (game.Find ("[B](1,3)"));
			}
		}

		[Fact]
		public void ABlockIsDrawnWithTheSpriteOfItsTypeColourPowerAndGlow () {
			BlockRenderer renderer = new GameObject ("Renderer").AddComponent<BlockRenderer> ();
			PositionIndex cell = new PositionIndex (0, 0);
			// Sprite names combine colour, type and Glow when the flag is set. The undertile and
			// pin take their numbers from the constructor's numeric arguments, and RenderBox(7)
			// picks Box3.
			renderer.RenderBlock (new BlockData (BlockType.Color, cell, 0, 0, ColorType.Red));
			Assert.Equal ("Red", renderer.sprite.name);
			renderer.RenderBlock (new BlockData (BlockType.LineVertical, cell, 0, 0, ColorType.Green), true);
			Assert.Equal ("GreenVerticalGlow", renderer.sprite.name);
			renderer.RenderBlock (new BlockData (BlockType.Star, cell, 0, 0, ColorType.Rainbow));
			Assert.Equal ("RainbowStar", renderer.sprite.name);
			renderer.RenderBlock (new BlockData (BlockType.Undertile, cell, 0, 2, ColorType.None));
			Assert.Equal ("Undertile2", renderer.sprite.name);
			renderer.RenderBlock (new BlockData (BlockType.NONE, cell, 1, 0, ColorType.None));
			Assert.Equal ("Pin1", renderer.sprite.name);
			renderer.RenderBox (7, false);
			Assert.Equal ("Box3", renderer.sprite.name);
			BlockTextures textures = Resources.Load<BlockTextures> ("BlockTextures");
			// The colour passed in overrides the block's own: a blue block asked for red with glow
			// gives RedGlow.
			Assert.Equal ("RedGlow", textures.GetColorSprite (new EditorBlockData (new BlockData (BlockType.Color, cell, 0, 0, ColorType.Blue)), ColorType.Red, true).name);
			// The renderer's object is destroyed so it does not stay in the scene for later tests.
			UnityEngine.Object.Destroy (renderer.gameObject);
		}

		[Fact]
		public void TheBoardTurnsTouchesIntoCellsAndBack () {
			using (TestGame game = PlayLevel1 ()) {
				GameBoardController board = GameManager.Instance.Board;
				PositionIndex cell = new PositionIndex (4, 5);
				// A point 0.3 off a cell's centre still maps to that cell. Half a unit off (0,0)
				// to the left, or off (8,0) upward, falls outside the board and gives null.
				Assert.Equal (cell, board.TileIndex (board.TilePosition (cell)));
				Assert.Equal (cell, board.TileIndex (board.TilePosition (cell) + new Vector3 (0.3f, -0.3f, 0f)));
				Assert.Null (board.TileIndex (board.TilePosition (new PositionIndex (0, 0)) - new Vector3 (0.5f, 0f, 0f)));
				Assert.Null (board.TileIndex (board.TilePosition (new PositionIndex (8, 0)) + new Vector3 (0f, 0.5f, 0f)));
			}
		}

		[Fact]
		public void NoShippedLevelHidesAGemUnderGlass () {
			using (TestGame game = new TestGame ()) {
				// For display levels 1 to 34, no glass cell may share an index with an undertile.
				for (int displayLevel = 1; displayLevel <= 34; displayLevel++) {
					var blocks = TestGame.Main.LevelManager.GameDataOfDisplayLevel (displayLevel).LevelData.BlockData;
					foreach (var glass in blocks.GlassLayer) {
						Assert.DoesNotContain (blocks.UndertileLayer, gem => gem.BlockData.Index.Equals (glass.BlockData.Index));
					}
				}
			}
		}

		static string Shown (BlockData block) {
			return block == null ? "-" : block.AsciiArt ();
		}

		/// Level 5 has gems under its blocks, and chains of matches that fall into each other.
		[Fact]
		public void AfterEachResolveEachCellShowsWhatTheRulesHold () {
			using (TestGame game = new TestGame ()) {
				UserPrefs.SetInt ("LevelManager.CurrentLevel", 5);
				UserPrefs.SaveDelayed ();
				// Seeds the game's random source before the restart so the pieces dealt and the
				// suggested cells repeat from run to run.
				GamePlayRandom.SetSeed (5);
				using (TestGame again = game.Restart ().OpenLevel (5)) {
					again.Post (GameEvents.Play);
					for (int move = 0; move < 8; move++) {
						// Each move goes where the logic's own hint puts the bucket piece.
						PositionIndex cell = GameManager.Instance.BoardLogic.GetSuggestedPosition (GameManager.Instance.BucketManager.BucketData, true, HintType.Default);
						again.TouchCell (cell.Row, cell.Column, 60);
						// Across the 9 by 6 board, the logic's block and the view's block must
						// print the same on the board layer and on the under layer, with - for an
						// empty cell.
						for (int row = 0; row < 9; row++) {
							for (int column = 0; column < 6; column++) {
								PositionIndex index = new PositionIndex (row, column);
								Assert.Equal (Shown (GameManager.Instance.BoardLogic.GetBlockData (index)),
									Shown (GameManager.Instance.Board.GetBlockController (index, BoardLayer.Board)?.Data));
								Assert.Equal (Shown (GameManager.Instance.BoardLogic.UndertileData (index)),
									Shown (GameManager.Instance.Board.GetBlockController (index, BoardLayer.Under)?.Data));
							}
						}
					}
				}
			}
		}
	}
}
