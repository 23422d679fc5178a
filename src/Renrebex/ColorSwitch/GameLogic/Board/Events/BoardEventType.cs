/*
 * Fourteen board event kinds numbered 0 to 13; BoardEvents at 0 is the value an unset field holds.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board.Events {

    public enum BoardEventType {
        BoardEvents,
        Create,
        Move,
        Shift,
        Burst,
        Ink,
        Trash,
        BurstUndertile,
        GlueReached,
        Reject,
        Clear,
        RockerFlyOut,
        Bomb,
        ColorRemoverFlyIn
    }
}
