using Renrebex.ColorSwitch.GameLogic.Board;

namespace Renrebex.ColorSwitch.GameLogic.Scoring
{
    /// <summary>
    /// Each burst block scores BlockPoints, line and star pieces SpecialPiecePoints, times the
    /// ignition counter: the second chained burst after a placement scores double. The star scores
    /// are the level's, or its HRLE data's when it has them.
    /// </summary>
    public class CSScoreManager : AbstractScoreManager
    {
        public const int BlockPoints = 10;
        public const int SpecialPiecePoints = 30;

        private int[] StarScores = new int[3];

        public override void Init(CSLevelData levelData)
        {
            base.Init(levelData);
            var hrleLevel = levelData.HrleLevel;
            StarScores = hrleLevel != null && hrleLevel.FirstStarScore != null
                ? new[] { hrleLevel.FirstStarScore.Value, hrleLevel.SecondStarScore.Value, hrleLevel.ThirdStarScore.Value }
                : levelData.StarScores;
        }

        public override int AddMatchScore(MatchInfo matchInfo)
        {
            var points = AbstractBoardLogic.IsLineBurstBlock(matchInfo.BlockType) ? SpecialPiecePoints : BlockPoints;
            points *= IgnitionCounter < 1 ? 1 : IgnitionCounter;
            AddScore(points);
            return points;
        }

        public override int StarScore(int star)
        {
            return StarScores[star - 1];
        }
    }
}
