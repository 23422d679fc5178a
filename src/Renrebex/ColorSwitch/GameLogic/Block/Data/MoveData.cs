using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic.Block.Data
{
    /// <summary>
    /// A block's move on the board, from and to positions in the board's space, and whether it lands
    /// with its landing animation.
    /// </summary>
    public class MoveData
    {
        public MoveData(Vector3 srcPosition, Vector3 dstPosition, bool animateLanding)
        {
            SrcPosition = srcPosition;
            DstPosition = dstPosition;
            AnimateLanding = animateLanding;
        }

        public MoveData(MoveData moveData, bool animateLanding)
            : this(moveData.SrcPosition, moveData.DstPosition, animateLanding)
        {
        }

        public Vector3 SrcPosition { get; private set; }

        public Vector3 DstPosition { get; private set; }

        public bool AnimateLanding { get; private set; }
    }
}
