/*
 * Touch input kinds 0 to 4, with None as the default.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board {
    public enum TouchInputType {
        None,
        Tap,
        Swipe,
        Drag,
        BucketDrag
    }
}
