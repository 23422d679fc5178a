namespace Renrebex.ColorSwitch.Utils {
    /// <summary>
    /// The layers the board's objects are drawn on: the board, or over the UI while they fly.
    /// </summary>
    public static class UtilsUI {
        public const int LayerBoard = 8;
        public const int LayerOverlay = 15;
    }
}
