/*
 * Five booster kinds; TwoDirectionalRemover is 0 and therefore the default.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board {

    public enum BoosterType {
        TwoDirectionalRemover = 0,
        CrossRemover,
        RainbowBlock,
        BlockRemover,
        ColorRemover
    }
}
