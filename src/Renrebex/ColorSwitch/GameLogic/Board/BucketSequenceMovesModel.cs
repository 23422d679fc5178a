using System;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
    /// <summary>
    /// The bucket sequence to play while the moves left are at most MovesCeiling. Models sort by
    /// their ceiling.
    /// </summary>
    public class BucketSequenceMovesModel : IComparable<BucketSequenceMovesModel>
    {
        public BucketSequenceMovesModel(int movesCeiling, BucketSequence bucketSequence)
        {
            MovesCeiling = movesCeiling;
            BucketSequence = bucketSequence;
        }

        public int MovesCeiling { get; private set; }

        public BucketSequence BucketSequence { get; private set; }

        public int CompareTo(BucketSequenceMovesModel other)
        {
            return MovesCeiling.CompareTo(other.MovesCeiling);
        }

        public override string ToString()
        {
            return $"[{MovesCeiling}:{BucketSequence}]";
        }
    }
}
