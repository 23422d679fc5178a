/*
 * Grades a small drawn board by colour with the universe's good-chance grades, checks the best
 * hint cells and the best and worst colours, then checks that a bucket set to the best-grading
 * sequence deals red first.
 */
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Xunit;

namespace Game.Tests {
	public class GradingTests {
		[Fact]
		public void GradesEachCellPerColourAndPicksColoursByGradingChance () {
			CSLevelData level = TestBoard.Draw (
				". . . . . .",
				"R R . B . G");
			TestBoard game = new TestBoard (level);
			ColorGrades grades = CSUniverseData.Load ().GoodChanceColorGrades;
			ColorGradingManager grading = new ColorGradingManager (level, game.Board, grades);

			Assert.Equal (new PositionIndex (0, 2), grading.GetHintColorPosition (ColorType.Red, HintType.ColorGradingBest));
			// Blue's best cell may be any of three, so the test only checks membership.
			Assert.Contains (grading.GetHintColorPosition (ColorType.Blue, HintType.ColorGradingBest), new[] { new PositionIndex (0, 2), new PositionIndex (0, 4), new PositionIndex (1, 3) });
			Assert.Equal (ColorType.Red, grading.GetGradeColorType (Grading.Best));
			Assert.Equal (ColorType.Yellow, grading.GetGradeColorType (Grading.Worst));

			level.BucketSequence = BucketSequence.ColorGradingBest;
			BucketManager bucket = new BucketManager ();
			bucket.Init (level, game.Board, grades);
			Assert.Equal (ColorType.Red, bucket.NextBucket ().PrimaryBlockData.ColorType);
		}
	}
}
