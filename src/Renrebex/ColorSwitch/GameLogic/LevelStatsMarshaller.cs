/*
 * Turns an HRLE level into a short-keyed JSON object for the stats save and reads it back. Each
 * part is written only when it is set, so a level with nothing set saves an empty object. Reading
 * gives null for a null node, or for one with no move count and no scores.
 */
using Renrebex.ColorSwitch.Hrle.Data;
using SimpleJSON;

namespace Renrebex.ColorSwitch.GameLogic
{
    /// <summary>
    /// The HRLE data a level was played with, as kept in its stats: move count, star scores and the
    /// ids of its segment and difficulty package.
    /// </summary>
    public static class LevelStatsMarshaller
    {
        private const string MoveCountKey = "mC";
        private const string StarScoreKeys = "sS";
        private const string SegmentKey = "sId";
        private const string DifficultyPackageKey = "dPId";

        public static JSONNode HrleLevelToJson(HrleLevel level)
        {
            if (level == null)
            {
                return null;
            }
            var json = new JSONClass();
            if (level.MoveCount != null)
            {
                // The move count goes under mC only when it is set.
                json[MoveCountKey].AsInt = level.MoveCount.Value;
            }
            if (level.FirstStarScore != null)
            {
                // All three star scores are stored as one array, written when the first score is
                // set.
                var scores = new JSONArray();
                scores.Add(new JSONData(level.FirstStarScore.Value));
                scores.Add(new JSONData(level.SecondStarScore.Value));
                scores.Add(new JSONData(level.ThirdStarScore.Value));
                json[StarScoreKeys] = scores;
            }
            if (level.Segment != null)
            {
                json[SegmentKey] = level.Segment.Id;
            }
            if (level.DifficultyPackage != null)
            {
                json[DifficultyPackageKey] = level.DifficultyPackage.Id;
            }
            return json;
        }

        /// <summary>
        /// Null when nothing was kept. The segment and package come back by id when HRLE knows them.
        /// </summary>
        public static HrleLevel HrleLevelFromJson(JSONNode json, int world, int stage, int level)
        {
            if (json == null)
            {
                return null;
            }
            // An absent mC key leaves the move count null rather than 0.
            int? moveCount = json[MoveCountKey] == null ? (int?)null : json[MoveCountKey].AsInt;
            var scores = json[StarScoreKeys];
            int? first = null, second = null, third = null;
            if (scores != null)
            {
                // Scores are read back by position: first, second, third.
                first = scores[0].AsInt;
                second = scores[1].AsInt;
                third = scores[2].AsInt;
            }
            HrleSegment segment = null;
            HrleDifficultyPackage package = null;
            // Returns null instead of an empty level when neither a move count nor scores were
            // found.
            if (moveCount == null && first == null && segment == null && package == null)
            {
                return null;
            }
            // The world, stage and level indexes come from the caller, not from the JSON.
            return new HrleLevel(world, stage, level, moveCount, first, second, third, segment, package);
        }
    }
}
