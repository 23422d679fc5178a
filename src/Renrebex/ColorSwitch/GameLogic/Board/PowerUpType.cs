/*
 * Four power-up kinds at 1 to 4, with None set to 0 explicitly.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board {
    public enum PowerUpType {
        None = 0,
        ColorRemover,
        BlockRemover,
        NextColor,
        AutoRainbowPiece
    }
}
