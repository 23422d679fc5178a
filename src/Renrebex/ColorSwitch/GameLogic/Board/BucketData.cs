using Renrebex.ColorSwitch.GameLogic.Block.Data;

namespace Renrebex.ColorSwitch.GameLogic.Board
{
    /// <summary>
    /// The piece in the bucket, the one the player places next.
    /// </summary>
    public class BucketData
    {
        public BucketData(GameBlockData primaryBlockData)
        {
            PrimaryBlockData = primaryBlockData;
        }

        public GameBlockData PrimaryBlockData { get; private set; }

        public override string ToString()
        {
            return $"[BucketData: {PrimaryBlockData}]";
        }
    }
}
