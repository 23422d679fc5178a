using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic.Scoring;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
    /// <summary>
    /// Counts what the board collects towards the level's goals and the moves left, and tells when
    /// the level is over: all goals reached, no moves left, no cell to place on, or the fire line
    /// reached. Star goals are met by the score; ink is clean when none is left on the board; the
    /// glue goal is met by playing out the moves without reaching the fire line.
    /// </summary>
    public class GoalManager
    {
        private readonly Dictionary<GoalType, int> Collected = new Dictionary<GoalType, int>();

        private AbstractBoardLogic Board;
        private AbstractScoreManager ScoreManager;
        private CSLevelData LevelData;

        public int MovesLeft { get; private set; }

        public bool CantPlaceBlock { get; set; }

        public bool FirelineReached { get; private set; }

        /// <summary>
        /// Ink blocks in sight, not counting ink still inside a box.
        /// </summary>
        public int InkCount { get; private set; }

        public void Init(AbstractBoardLogic board, AbstractScoreManager scoreManager, CSLevelData levelData)
        {
            Board = board;
            ScoreManager = scoreManager;
            LevelData = levelData;
            Collected.Clear();
            InkCount = 0;
            CantPlaceBlock = false;
            FirelineReached = false;
            MovesLeft = levelData.HrleLevel != null && levelData.HrleLevel.MoveCount != null
                ? levelData.HrleLevel.MoveCount.Value
                : levelData.Moves;
        }

        public void UseMove()
        {
            MovesLeft--;
        }

        public void AddMoves(int moves)
        {
            MovesLeft += moves;
        }

        private void Collect(GoalType goalType)
        {
            int count;
            Collected.TryGetValue(goalType, out count);
            Collected[goalType] = count + 1;
        }

        public void AddInk()
        {
            InkCount++;
        }

        public void InkCleared()
        {
            InkCount--;
            Collect(GoalType.CleanInk);
        }

        public void ShifterCleared()
        {
            Collect(GoalType.RemoveShifters);
        }

        public void BoxCleared()
        {
            Collect(GoalType.ClearBoxes);
        }

        public void CollectButton()
        {
            Collect(GoalType.Buttons);
        }

        public void ClearBlock()
        {
            Collect(GoalType.CollectAll);
        }

        public void CollectConstructor()
        {
            Collect(GoalType.CollectConstructors);
        }

        public void CollectGem()
        {
            Collect(GoalType.Gems);
        }

        public void SetFirelineReached()
        {
            FirelineReached = true;
        }

        /// <summary>
        /// How much the goal asks for: the star's score for star goals, else the count to collect.
        /// </summary>
        public int GoalAchivedConditionValue(GoalType goalType)
        {
            switch (goalType)
            {
                case GoalType.Star1:
                case GoalType.Star2:
                case GoalType.Star3:
                    return ScoreManager.StarScore(goalType - GoalType.Star1 + 1);
            }
            var goal = LevelData.Goals.Find(g => g.Type == goalType);
            return goal == null ? 0 : goal.Count;
        }

        /// <summary>
        /// How far the goal has come: the score for star goals, else the count collected.
        /// </summary>
        public int GoalCurrentValue(GoalType goalType)
        {
            switch (goalType)
            {
                case GoalType.Star1:
                case GoalType.Star2:
                case GoalType.Star3:
                    return ScoreManager.Score;
            }
            int count;
            Collected.TryGetValue(goalType, out count);
            return count;
        }

        public bool IsGoalAchieved(GoalType goalType)
        {
            switch (goalType)
            {
                case GoalType.Glue:
                    return MovesLeft <= 0 && !FirelineReached;
                case GoalType.CleanInk:
                    return InkCount <= 0 && !HasInkOnBoard();
            }
            return GoalCurrentValue(goalType) >= GoalAchivedConditionValue(goalType);
        }

        private bool HasInkOnBoard()
        {
            foreach (var row in Board.GetAllBlocksData)
            {
                foreach (var block in row)
                {
                    if (block != null && block.BlockType == BlockType.Ink)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool AreAllGoalsAchieved => !FirelineReached && LevelData.Goals.TrueForAll(goal => IsGoalAchieved(goal.Type));

        public bool IsGameOver => AreAllGoalsAchieved || MovesLeft <= 0 || CantPlaceBlock || FirelineReached;
    }
}
