/*
 * Touched area: None, Board, Bucket or OffBoard, numbered 0 to 3.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board {
    public enum TouchCollider {
        None,
        Board,
        Bucket,
        OffBoard
    }
}
