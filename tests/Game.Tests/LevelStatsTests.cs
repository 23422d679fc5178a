/*
 * Round-trips level stats through JSON, with and without an attached level record, and checks how
 * a failed and then a won attempt change the fail count, high score and stars.
 */
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.Hrle.Data;
using SimpleJSON;
using Xunit;

namespace Game.Tests {
	public class LevelStatsTests {
		[Fact]
		public void StatsComeBackFromTheirJson () {
			LevelStatsData stats = new LevelStatsData (1, 0, 4, 520, 2, 1, new HrleLevel (1, 0, 4, 18, 100, 200, 300, null, null));
			LevelStatsData back = new LevelStatsData (JSON.Parse (stats.ToJson ().ToString ()));
			Assert.Equal (stats.ToString (), back.ToString ());
			Assert.Equal (18, back.HrleLevel.MoveCount);

			// A failed attempt raises the fail count by one, to 2. A win with 600 points and 2
			// stars clears it.
			Assert.True (back.ChangeLevelSuccess (100, 1, false));
			Assert.Equal (2, back.FailCount);
			Assert.True (back.ChangeLevelSuccess (600, 2, true));
			Assert.Equal (new[] { 600, 2, 0 }, new[] { back.HighScore, back.AchievedStarCount, back.FailCount });
			Assert.Null (new LevelStatsData (JSON.Parse (new LevelStatsData (0, 0, 0, 0, 0, 0, null).ToJson ().ToString ())).HrleLevel);
		}
	}
}
