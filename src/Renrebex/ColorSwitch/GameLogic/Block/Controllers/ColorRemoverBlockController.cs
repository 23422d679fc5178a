/*
 * Moveable block controller that reports its type as color remover.
 */
namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers
{
    public class ColorRemoverBlockController : MoveableBlockController
    {
        public override BlockType BlockType { get { return BlockType.ColorRemover; } }
    }
}
