using System.Collections.Generic;
using System.Linq;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Xunit;

namespace Game.Tests {
	public class BoardRuleTests {
		/// The board logic with the pick of the pieces that a won level's moves left turn into.
		sealed class MovesLeftBoard : CoreBoardLogic {
			public List<GameBlockData> Pieces (int count) {
				return GetRandomResolveBalls (count);
			}
		}

		static PlaceInfo Reason (TestBoard game, ColorType color, int row, int column, PowerUpType powerUp = PowerUpType.None) {
			game.Bucket.SetBucketColor (color);
			return game.Board.CanPlaceBucketBlock (game.Bucket.BucketData, new PositionIndex (row, column), new RejectEventData (), powerUp).Reason;
		}

		[Fact]
		public void PlacementsAreRejectedWithTheirReason () {
			CSLevelData level = TestBoard.Draw (
				"_ . . . .",
				"# @ R! R2 D",
				"G Y ~B W *W");
			TestBoard.AddLayer (level.BlockData.ShifterLayer, BlockType.Shifter, 0, 1, 1);
			TestBoard.AddLayer (level.BlockData.GlassLayer, BlockType.Glass, 2, 3);
			TestBoard game = new TestBoard (level);

			Assert.Equal (PlaceInfo.NotInBounds, Reason (game, ColorType.Red, 3, 1));
			Assert.Equal (PlaceInfo.NotInBounds, Reason (game, ColorType.Red, 2, 0));
			Assert.Equal (PlaceInfo.NotInBounds, Reason (game, ColorType.Red, 1, 4));
			foreach (int[] cell in new[] { new[] { 1, 0 }, new[] { 1, 1 }, new[] { 1, 2 }, new[] { 1, 3 }, new[] { 0, 1 }, new[] { 0, 2 }, new[] { 0, 3 }, new[] { 2, 3 } }) {
				Assert.Equal (PlaceInfo.RejectedByBlock, Reason (game, ColorType.Red, cell [0], cell [1]));
			}
			Assert.Equal (PlaceInfo.RejectedBySameBlock, Reason (game, ColorType.Green, 0, 0));
			Assert.Equal (PlaceInfo.Placable, Reason (game, ColorType.Red, 0, 0));
			Assert.Equal (PlaceInfo.Placable, Reason (game, ColorType.Red, 2, 1));
			Assert.Equal (PlaceInfo.NotInBounds, Reason (game, ColorType.Red, 2, 1, PowerUpType.BlockRemover));
			Assert.Equal (PlaceInfo.RejectedByBlock, Reason (game, ColorType.Red, 0, 3, PowerUpType.ColorRemover));

			BoardEvents rejected = game.Place (ColorType.Red, 1, 0);
			Assert.IsType<RejectEventData> (Assert.Single (rejected.Events));
			Assert.Equal (20, game.Board.GoalManager.MovesLeft);
		}

		[Fact]
		public void RainbowGoesWithAnyColour () {
			TestBoard game = new TestBoard (TestBoard.Draw (
				". . . . .",
				"G G . B W"));
			game.Place (ColorType.Rainbow, 0, 2);
			Assert.Equal (new[] { ". . . . .", "G G . . ." }, game.Rows ());
			game.Place (ColorType.Green, 0, 2);
			Assert.Equal (new[] { ". . . . .", ". . . . ." }, game.Rows ());
		}

		[Fact]
		public void LongMatchesMakeLineAndStarPiecesThatBlastTheirLines () {
			TestBoard line = new TestBoard (TestBoard.Draw (
				". . . . .",
				"R R . R Y"));
			line.Place (ColorType.Red, 0, 2);
			Assert.Equal (". . <R . Y", line.Rows () [1]);

			TestBoard star = new TestBoard (TestBoard.Draw (
				". . R . .",
				". . R . .",
				"R R . Y Y"));
			star.Place (ColorType.Red, 0, 2);
			Assert.Equal (new[] { ". . . . .", ". . . . .", ". . *R Y Y" }, star.Rows ());

			TestBoard blast = new TestBoard (TestBoard.Draw (
				"G . Y .",
				"B . B .",
				"*R R . G"));
			BoardEvents move = blast.Place (ColorType.Red, 0, 2);
			Assert.Equal (new[] { ". . . .", ". . Y .", ". . B ." }, blast.Rows ());
			Assert.Equal (3, move.OfType<BurstEventData> ().Count (e => e.MatchInfo.ParentBlockData != null && e.MatchInfo.ParentBlockData.BlockType == BlockType.Star));
			Assert.Equal (80, blast.Score.Score);
		}

		[Fact]
		public void TheMovesLeftOfOneRoundTurnIntoLinePiecesOnDifferentLines () {
			MovesLeftBoard board = new MovesLeftBoard ();
			new TestBoard (TestBoard.Draw (
				"R G B Y",
				"G B Y R"), board: board);
			List<GameBlockData> pieces = board.Pieces (8);
			foreach (GameBlockData piece in pieces) {
				bool horizontal = piece.BlockType == BlockType.LineHorizontal;
				Assert.DoesNotContain (pieces, other => other != piece && (horizontal ? other.Index.Row == piece.Index.Row : other.Index.Column == piece.Index.Column));
			}
		}

		[Fact]
		public void PinsGoFirstThenBoxLayersThenTheBlock () {
			TestBoard game = new TestBoard (TestBoard.Draw (
				". . . .",
				"R2 . G1! .",
				"B B! . Y"));
			game.Place (ColorType.Blue, 0, 2);
			Assert.Equal (new[] { ". . . .", ". . . .", "R1 B G1 Y" }, game.Rows ());
			game.Place (ColorType.Blue, 1, 0);
			game.Place (ColorType.Blue, 1, 1);
			game.Place (ColorType.Blue, 1, 2);
			Assert.Equal (new[] { ". . . .", ". . . .", "R B G Y" }, game.Rows ());
			Assert.Equal (2, game.Board.GoalManager.GoalCurrentValue (GoalType.ClearBoxes));
		}

		[Fact]
		public void GemsUnderBurstBlocksLoseALayerAndAreCollectedAtTheLast () {
			CSLevelData level = TestBoard.Draw ("R R . G");
			TestBoard.AddLayer (level.BlockData.UndertileLayer, BlockType.Undertile, 0, 0, 2);
			TestBoard.AddLayer (level.BlockData.UndertileLayer, BlockType.Undertile, 0, 1, 1);
			TestBoard game = new TestBoard (level);
			BoardEvents move = game.Place (ColorType.Red, 0, 2);
			Assert.Equal (new[] { 2, 1 }, move.OfType<UndertileBurstEventData> ().Select (e => e.Power));
			Assert.Equal (1, game.Board.UndertileData (0, 0).Power);
			Assert.Null (game.Board.UndertileData (0, 1));
			Assert.Equal (1, game.Board.GoalManager.GoalCurrentValue (GoalType.Gems));
		}

		[Fact]
		public void ShiftersShieldTheirBlockAndMoveOnAfterEachMove () {
			CSLevelData level = TestBoard.Draw ("R R . G Y B");
			TestBoard.AddLayer (level.BlockData.ShifterLayer, BlockType.Shifter, 0, 3, 1);
			TestBoard.AddLayer (level.BlockData.ShifterLayer, BlockType.Shifter, 0, 5, 2);
			TestBoard game = new TestBoard (level);
			BoardEvents move = game.Place (ColorType.Red, 0, 2);
			Assert.Equal (1, game.Board.GoalManager.GoalCurrentValue (GoalType.RemoveShifters));
			ShiftEventData shift = Assert.Single (move.OfType<ShiftEventData> ());
			Assert.Equal (new PositionIndex (0, 5), shift.From);
			Assert.Equal (shift.To, Assert.Single (game.Board.Shifters).Index);
			Assert.Null (game.Board.ShifterBlockData (shift.From));
			Assert.Equal (PlaceInfo.RejectedByBlock, Reason (game, ColorType.Red, shift.To.Row, shift.To.Column));
		}

		[Fact]
		public void InkSpreadsWhenNoneIsClearedAndAMatchBesideItClearsIt () {
			TestBoard spread = new TestBoard (TestBoard.Draw (
				". . . . .",
				"~R Y G . B"));
			BoardEvents move = spread.Place (ColorType.Blue, 1, 4);
			InkEventData ink = Assert.Single (move.OfType<InkEventData> ());
			Assert.Equal (new PositionIndex (0, 1), ink.MatchInfo.Index);
			Assert.Equal ("~R ~Y G . B", spread.Rows () [1]);

			TestBoard clear = new TestBoard (TestBoard.Draw (
				". . . .",
				"~R . Y Y"));
			clear.Level.Goals.Add (new CSLevelData.Goal { Type = GoalType.CleanInk, Count = 1 });
			move = clear.Place (ColorType.Yellow, 0, 1);
			Assert.Empty (move.OfType<InkEventData> ());
			Assert.Equal (". . . .", clear.Rows () [1]);
			Assert.True (clear.Board.GoalManager.AreAllGoalsAchieved);
		}

		[Fact]
		public void TrashFallsByItsModeAndDumpersFeedTheCellsBelowThem () {
			CSLevelData restrictive = TestBoard.Draw (
				". . . .",
				"R G R G",
				"G R G R");
			restrictive.TrashCount = 4;
			restrictive.TrashReactivity = new TrashReactivityContainer (100, 0, 0, 0);
			TestBoard game = new TestBoard (restrictive);
			BoardEvents move = game.Place (ColorType.Blue, 2, 0);
			Assert.Equal (3, move.OfType<CreateEventData> ().Count (e => e.CreateType == CreateType.Trash));
			Assert.Empty (move.OfType<BurstEventData> ());
			Assert.DoesNotContain (".", game.Rows () [0]);

			CSLevelData epic = TestBoard.Draw (
				". . . .",
				"R G Y B");
			epic.TrashCount = 2;
			epic.TrashReactivity = new TrashReactivityContainer (0, 0, 100, 0);
			game = new TestBoard (epic);
			move = game.Place (ColorType.Yellow, 0, 0);
			foreach (CreateEventData trash in move.OfType<CreateEventData> ().Where (e => e.CreateType == CreateType.Trash)) {
				Assert.Equal (game.Board.GetBlockData (trash.BlockData.Index.Row - 1, trash.BlockData.Index.Column).ColorType, trash.BlockData.ColorType);
			}

			CSLevelData dumper = TestBoard.Draw (
				". D .",
				". . .",
				"Y . G");
			dumper.LimitTrash = true;
			game = new TestBoard (dumper);
			move = game.Place (ColorType.Blue, 0, 2);
			Assert.Equal (2, move.OfType<CreateEventData> ().Count (e => e.CreateType == CreateType.TrashDumper));
			Assert.All (game.Rows ().Skip (1), row => Assert.NotEqual ('.', row [2]));
		}

		[Fact]
		public void ReachingTheFireLineBurnsTheBoardAndLosesTheLevel () {
			CSLevelData level = TestBoard.Draw (
				". . .",
				". . .",
				"G . .",
				"R . .");
			level.Goals.Add (new CSLevelData.Goal { Type = GoalType.Glue });
			for (int column = 0; column < 3; column++) {
				TestBoard.AddLayer (level.BlockData.GlueLayer, BlockType.Fire, 2, column);
			}
			TestBoard game = new TestBoard (level);
			Assert.Equal (3, game.LoadEvents.OfType<CreateEventData> ().Count (e => e.GlueNeighbours != null));
			Assert.False (game.Place (ColorType.Yellow, 0, 1).GlueReached);
			BoardEvents move = game.Place (ColorType.Yellow, 2, 0);
			Assert.True (move.GlueReached);
			Assert.Contains (move.OfType<FireLineReachedEventData> (), e => e.IsFireReachedSource);
			GoalManager goals = game.Board.GoalManager;
			Assert.True (goals.FirelineReached && goals.IsGameOver && !goals.AreAllGoalsAchieved);
		}

		[Fact]
		public void ButtonsFallOutAtTheBottom () {
			CSLevelData level = TestBoard.Draw (
				"@ . .",
				"R R .");
			level.Goals.Add (new CSLevelData.Goal { Type = GoalType.Buttons, Count = 1 });
			TestBoard game = new TestBoard (level);
			BoardEvents move = game.Place (ColorType.Red, 0, 2);
			Assert.Single (move.OfType<ClearEventData> ());
			Assert.Equal (new[] { ". . .", ". . ." }, game.Rows ());
			Assert.True (game.Board.GoalManager.AreAllGoalsAchieved);
		}

		[Fact]
		public void RocketsFlyAtGoalBlocksWhenABurstReachesThem () {
			TestBoard game = new TestBoard (TestBoard.Draw (
				". . . G2",
				"R R . K"));
			BoardEvents move = game.Place (ColorType.Red, 0, 2);
			RocketFlyOutEventData rocket = Assert.Single (move.OfType<RocketFlyOutEventData> ());
			Assert.Equal (new PositionIndex (1, 3), Assert.Single (rocket.ChildEpicenter).Index);
			Assert.Equal (new[] { ". . . .", ". . . G1" }, game.Rows ());

			game = new TestBoard (TestBoard.Draw (
				". . G G Y",
				"X2 R R . Y"));
			move = game.Place (ColorType.Red, 0, 3);
			Assert.Equal (3, Assert.Single (move.OfType<RocketFlyOutEventData> ()).ChildEpicenter.Count);
			Assert.Equal (0, game.Board.GetBlockData (0, 0).Power);
		}
	}
}
