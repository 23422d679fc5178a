/*
 * Block controller whose only addition is reporting the fly-outable type.
 */
namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    public class FlyOutableBlockController : AbstractBlockController
    {
        public override BlockType BlockType { get { return BlockType.FlyOutable; } }
    }
}
