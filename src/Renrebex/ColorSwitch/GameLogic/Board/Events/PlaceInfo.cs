/*
 * Placement outcomes numbered 0 to 4, with None at 0 as the default.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board.Events {
    public enum PlaceInfo {
        None,
        Placable,
        NotInBounds,
        RejectedByBlock,
        RejectedBySameBlock
    }
}
