/*
 * Three board layers: Under is set to 0 explicitly, then Board 1 and Above 2.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board {

    public enum BoardLayer {
        Under = 0,
        Board,
        Above
    }
}
