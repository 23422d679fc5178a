/*
 * Eleven creation kinds, 0 to 10, with Pop at 0 as the default.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board.Events {
    public enum CreateType {
        Pop,
        Place,
        Trash,
        Bucket,
        BucketFast,
        PowerBar,
        ResolveMovesLeft,
        PreDialog,
        Top,
        BoosterPop,
        TrashDumper
    }
}
