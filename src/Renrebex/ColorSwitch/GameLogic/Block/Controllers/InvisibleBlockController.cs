/*
 * Moveable block that always lands as if fast-forwarded, so LandBlock finishes the move at once
 * without a landing animation.
 */
namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    public class InvisibleBlockController : MoveableBlockController
    {
        public override BlockType BlockType { get { return BlockType.Invisible; } }

        #region protected methods
        protected override void LandBlock(bool fastForward)
        {
            base.LandBlock(true);
        }
        #endregion protected methods
    }
}
