/*
 * Contract for unpinning that takes an integer pin count.
 */
namespace Renrebex.ColorSwitch.GameLogic.Block.Controllers {
    public interface IPinnable {
        void Unpin(int pinCount);
    }
}
