/*
 * Plays a shipped level on the bare board model, placing coloured pieces by row and column and
 * checking the events, rows, score and goals each move leaves.
 */
using System.Linq;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Xunit;

namespace Game.Tests {
	public class BoardTests {
		/// <summary>
		/// Keeps everything after the first space of each event's text, for events of the given
		/// type; an event text with no space would throw here.
		/// </summary>
		static string[] Cells (BoardEvents events, BoardEventType type) {
			return events.Events.Where (e => e.EventType == type).Select (e => e.ToString ().Split (' ', 2) [1]).ToArray ();
		}

		[Fact]
		public void PlaysAShippedLevelFromItsBlocksToItsGoals () {
			TestBoard game = TestBoard.Shipped (1, 7);
			Assert.Equal (18, game.LoadEvents.OfType<CreateEventData> ().Count);
			Assert.Equal (new[] {
				"G Y Y B R B",
				"R B Y Y1 R G",
				"B1 G G1 Y G Y" }, game.Rows ().Skip (6));

			game.Place (ColorType.Green, 0, 3);
			BucketData bucket = game.Bucket.BucketData;
			BoardEvents move = game.Place (ColorType.Blue, 2, 4);
			// Three blue bursts, then one adjacent hit on (1,3), in that order, because Equal
			// compares the order too.
			Assert.Equal (new[] { "[B](2,4) Burst", "[B](2,5) Burst", "[B](2,3) Burst", "[1](1,3) Adjecant" }, Cells (move, BoardEventType.Burst));
			// A placement swaps in a new bucket data object, so a reference held across a move
			// points at the old one.
			Assert.NotSame (bucket, game.Bucket.BucketData);

			move = game.Place (ColorType.Yellow, 1, 1);
			Assert.Equal (new[] { "<G>(0,2)" }, move.OfType<CreateEventData> ().Where (e => e.CreateType == CreateType.Pop).Select (e => e.BlockData.AsciiArt () + e.BlockData.Index));
			Assert.Equal (4, move.OfType<MoveEventData> ().Count);
			Assert.Equal (new[] {
				"G . . . . .",
				"R . Y . . G",
				"B Y <G . R Y" }, game.Rows ().Skip (6));
			// After these three moves the level counts as won, with 140 points and 22 moves left.
			Assert.Equal (140, game.Score.Score);
			GoalManager goals = game.Board.GoalManager;
			Assert.Equal (22, goals.MovesLeft);
			Assert.Equal (3, goals.GoalCurrentValue (GoalType.ClearBoxes));
			Assert.True (goals.AreAllGoalsAchieved && goals.IsGameOver);
		}
	}
}
