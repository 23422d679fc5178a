using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Renrebex.ColorSwitch.Utils;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
    /// <summary>
    /// Fills the bucket with the next piece. Its colour follows a bucket sequence: random with at
    /// most N of a colour in a row (RandomMaxN), random but never one of the last N colours
    /// (RandMax1HoldN), or picked by colour grading from the best to the worst colour for the board.
    /// The sequence is the level's, or, when bucket sequence models are set (HRLE, save-me), the one
    /// that the models give for the filled cells on the board and the moves left.
    /// </summary>
    public class BucketManager
    {
        private CSLevelData LevelData;
        private AbstractBoardLogic Board;
        private ColorGradingManager ColorGradingManager;
        private ColorType[] Colors;
        private List<BucketSequenceModel> BucketSequenceModels;
        private readonly List<ColorType> History = new List<ColorType>();

        public BucketData BucketData { get; private set; }

        public void Init(CSLevelData levelData, AbstractBoardLogic board, ColorGrades colorGrades, List<BucketSequenceModel> bucketSequenceModels = null)
        {
            LevelData = levelData;
            Board = board;
            ColorGradingManager = new ColorGradingManager(levelData, board, colorGrades);
            Colors = new ColorType[levelData.Colors];
            System.Array.Copy(UtilsEnum.GetValues<ColorType>(), Colors, levelData.Colors);
            BucketSequenceModels = bucketSequenceModels;
            History.Clear();
            BucketData = null;
        }

        public void SetBucketSequenceModels(List<BucketSequenceModel> bucketSequenceModels)
        {
            BucketSequenceModels = bucketSequenceModels;
        }

        public ColorType NextRandomColorType()
        {
            return Colors[GamePlayRandom.Next(Colors.Length - 1)];
        }

        public BucketSequence CurrentBucketSequence
        {
            get
            {
                if (BucketSequenceModels == null || BucketSequenceModels.Count == 0)
                {
                    return LevelData.BucketSequence;
                }
                var filledCells = CountFilledCells();
                var model = BucketSequenceModels[0];
                foreach (var candidate in BucketSequenceModels)
                {
                    if (candidate.ObstacleCount <= filledCells)
                    {
                        model = candidate;
                    }
                }
                var movesLeft = Board.GoalManager.MovesLeft;
                foreach (var movesModel in model.MovesModels ?? new List<BucketSequenceMovesModel>())
                {
                    if (movesLeft <= movesModel.MovesCeiling && movesModel.BucketSequence != BucketSequence.Last)
                    {
                        return movesModel.BucketSequence;
                    }
                }
                return LevelData.BucketSequence;
            }
        }

        private int CountFilledCells()
        {
            var count = 0;
            foreach (var row in Board.GetAllBlocksData)
            {
                foreach (var block in row)
                {
                    if (block != null && block.BlockType != BlockType.Empty && block.BlockType != BlockType.Board)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Puts the next piece in the bucket.
        /// </summary>
        public BucketData NextBucket()
        {
            return SetBucketColor(NextColor(CurrentBucketSequence));
        }

        /// <summary>
        /// Puts a piece of the given colour in the bucket.
        /// </summary>
        public BucketData SetBucketColor(ColorType color)
        {
            History.Add(color);
            BucketData = new BucketData(new GameBlockData(BlockType.Color, new PositionIndex(0, 0), 0, 0, color));
            return BucketData;
        }

        private ColorType NextColor(BucketSequence sequence)
        {
            switch (sequence)
            {
                case BucketSequence.RandomMax2: return RandomColor(2, 0);
                case BucketSequence.RandomMax1: return RandomColor(1, 0);
                case BucketSequence.RandMax1Hold3: return RandomColor(1, 3);
                case BucketSequence.RandMax1Hold2: return RandomColor(1, 2);
                case BucketSequence.RandMax1Hold1: return RandomColor(1, 1);
                case BucketSequence.ColorGradingBest: return ColorGradingManager.GetGradeColorType(Grading.Best);
                case BucketSequence.ColorGradingBetter: return ColorGradingManager.GetGradeColorType(Grading.Better);
                case BucketSequence.ColorGradingGood: return ColorGradingManager.GetGradeColorType(Grading.Good);
                case BucketSequence.ColorGradingBad: return ColorGradingManager.GetGradeColorType(Grading.Bad);
                case BucketSequence.ColorGradingWorse: return ColorGradingManager.GetGradeColorType(Grading.Worse);
                case BucketSequence.ColorGradingWorst: return ColorGradingManager.GetGradeColorType(Grading.Worst);
                default: return RandomColor(3, 0);
            }
        }

        /// <summary>
        /// A random colour that would not make more than maxInARow of a colour in a row, nor repeat
        /// one of the last hold colours; the rule loosens when the level has too few colours.
        /// </summary>
        private ColorType RandomColor(int maxInARow, int hold)
        {
            var holdCount = System.Math.Min(hold, Colors.Length - 1);
            var held = History.GetRange(History.Count - System.Math.Min(holdCount, History.Count), System.Math.Min(holdCount, History.Count));
            var allowed = new List<ColorType>();
            foreach (var color in Colors)
            {
                var inARow = 0;
                for (var i = History.Count - 1; i >= 0 && History[i] == color; i--)
                {
                    inARow++;
                }
                if (inARow < maxInARow && !held.Contains(color))
                {
                    allowed.Add(color);
                }
            }
            return allowed.Count == 0 ? NextRandomColorType() : allowed[GamePlayRandom.Next(allowed.Count - 1)];
        }
    }
}
