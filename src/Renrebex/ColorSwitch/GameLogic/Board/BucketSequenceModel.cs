using System;
using System.Collections.Generic;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
    /// <summary>
    /// The bucket sequences to play from ObstacleCount filled cells on the board up, by the moves
    /// left. Models sort by their obstacle count.
    /// </summary>
    public class BucketSequenceModel : IComparable<BucketSequenceModel>
    {
        public BucketSequenceModel(int obstacleCount, List<BucketSequenceMovesModel> movesModels)
        {
            ObstacleCount = obstacleCount;
            MovesModels = movesModels;
        }

        public int ObstacleCount { get; private set; }

        public List<BucketSequenceMovesModel> MovesModels { get; private set; }

        public int CompareTo(BucketSequenceModel other)
        {
            return ObstacleCount.CompareTo(other.ObstacleCount);
        }

        public override string ToString()
        {
            return $"[BucketSequenceModel: ObstacleCount={ObstacleCount}, MovesModels={MovesModels?.Count ?? 0}]";
        }
    }
}
