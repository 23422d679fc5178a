/*
 * Holds one level's progress record (world, stage and level position, best score, best star count,
 * fail count and an HrleLevel) and converts it to and from a JSON object with short keys. The JSON
 * constructor and ToJson mirror each other key for key, and both hand the HrleLevel part to
 * LevelStatsMarshaller. ChangeLevelSuccess updates the record after a play and reports whether
 * anything changed.
 */
using Renrebex.ColorSwitch.Hrle.Data;
using SimpleJSON;

namespace Renrebex.ColorSwitch.GameLogic
{
	public class LevelStatsData
	{
		/// <summary>
		/// These short keys are the stored field names, so renaming one stops earlier saved records
		/// from reading back that field.
		/// </summary>
		private const string WorldKey = "w";
		private const string StageKey = "s";
		private const string LevelKey = "l";
		private const string HighScoreKey = "hs";
		private const string AchievedStarCountKey = "as";
		private const string FailCountKey = "fc";
		private const string HrleLevelKey = "hl";


		public int World { get; private set; }
		public int Stage { get; private set; }
		public int Level { get; private set; }
		public int HighScore { get; private set; }
		public int AchievedStarCount { get; private set; }
		public int FailCount { get; private set; }
		public HrleLevel HrleLevel { get; set; }


		public LevelStatsData (int world, int stage, int level, int highScore, int achievedStarCount, int failCount, HrleLevel hrleLevel)
		{
			World = world;
			Stage = stage;
			Level = level;
			HighScore = highScore;
			AchievedStarCount = achievedStarCount;
			FailCount = failCount;
			HrleLevel = hrleLevel;
		}

		public LevelStatsData (JSONNode statsJ)
		{
			World = statsJ [WorldKey].AsInt;
			Stage = statsJ [StageKey].AsInt;
			Level = statsJ [LevelKey].AsInt;
			HighScore = statsJ [HighScoreKey].AsInt;
			AchievedStarCount = statsJ [AchievedStarCountKey].AsInt;
			FailCount = statsJ [FailCountKey].AsInt;
			// World, Stage and Level are assigned above because they are passed to the marshaller
			// here.
			HrleLevel = LevelStatsMarshaller.HrleLevelFromJson (statsJ [HrleLevelKey], World, Stage, Level);
		}

		public JSONNode ToJson ()
		{
			var json = new JSONClass ();
			json [WorldKey].AsInt = World;
			json [StageKey].AsInt = Stage;
			json [LevelKey].AsInt = Level;
			json [HighScoreKey].AsInt = HighScore;
			json [AchievedStarCountKey].AsInt = AchievedStarCount;
			json [FailCountKey].AsInt = FailCount;
			json [HrleLevelKey] = LevelStatsMarshaller.HrleLevelToJson (HrleLevel);
			return json;
		}

		/// <summary>
		/// Returns true whenever the record changed. For example, with stored HighScore 50, stars 2
		/// and FailCount 3, a success with 40 and 2 keeps 50 and 2, clears FailCount, and returns
		/// true.
		/// </summary>
		public bool ChangeLevelSuccess (int highScore, int achievedStarCount, bool succeeded)
		{
			if (!succeeded) {
				FailCount += 1;
				return true;
			}

			bool newRecord = false;
			if (highScore > HighScore) {
				HighScore = highScore;
				newRecord = true;
			}
			if (achievedStarCount > AchievedStarCount) {
				AchievedStarCount = achievedStarCount;
				newRecord = true;
			}
			// Clearing on success makes FailCount count only the failures since the last success.
			if (FailCount != 0) {
				FailCount = 0;
				newRecord = true;
			}
			return newRecord;
		}

		public override string ToString ()
		{
			return string.Format ("[LevelStatsData: World={0}, Stage={1}, Level={2}, HighScore={3}, AchievedStarCount={4}, FailCount={5}, HrleLevel={6}]", World, Stage, Level, HighScore, AchievedStarCount, FailCount, HrleLevel);
		}
	}
}
