/*
 * Five background texture choices, A at 0 through E at 4.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board {

    public enum BackgroundTextureType {
        A,
        B,
        C,
        D,
        E
    }
}
