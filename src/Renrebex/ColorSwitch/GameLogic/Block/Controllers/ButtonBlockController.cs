/*
 * Button block that can fall off the board on an overlay layer, fly out on arrival and count
 * toward the Buttons goal once it lands.
 */
using Renrebex.ColorSwitch.GameLogic.Block.Data;
using Renrebex.ColorSwitch.GameLogic.Board;

namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    public class ButtonBlockController : PinnableBlockController
    {
        public override BlockType BlockType { get { return BlockType.Button; } }

        public void FallDownOutOfBoard(MoveData moveData, PositionIndex newPosition)
        {
            SetLayerToOverlay();
            // Moves with a copy of the move data and calls FlyOut when the block reaches
            // newPosition.
            MoveBlock(new MoveData(moveData, false), newPosition, () => FlyOut(Data.BlockType));
        }

        public override void OnFlyOutLandedSEQ()
        {
            GameManager.Instance.UpdateGoal(GoalType.Buttons);
        }
    }
}
