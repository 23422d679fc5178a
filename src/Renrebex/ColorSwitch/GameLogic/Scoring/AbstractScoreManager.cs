using Renrebex.ColorSwitch.GameLogic.Board;

namespace Renrebex.ColorSwitch.GameLogic.Scoring
{
    /// <summary>
    /// The score of a level. The ignition counter counts the chained bursts since the last piece was
    /// placed; scoring rules may weigh bursts by it.
    /// </summary>
    public abstract class AbstractScoreManager
    {
        public int Score { get; protected set; }

        public int IgnitionCounter { get; private set; }

        public virtual void Init(CSLevelData levelData)
        {
            Score = 0;
            IgnitionCounter = 0;
        }

        public void ResetIgnitionCounter()
        {
            IgnitionCounter = 0;
        }

        public void IncreaseIgnitionCounter()
        {
            IgnitionCounter++;
        }

        public void AddScore(int points)
        {
            Score += points;
        }

        /// <summary>
        /// Scores a burst block and returns its points.
        /// </summary>
        public abstract int AddMatchScore(MatchInfo matchInfo);

        /// <summary>
        /// The score that gives the star (1 to 3).
        /// </summary>
        public abstract int StarScore(int star);

        public int Stars
        {
            get
            {
                var stars = 0;
                while (stars < 3 && Score >= StarScore(stars + 1))
                {
                    stars++;
                }
                return stars;
            }
        }
    }
}
