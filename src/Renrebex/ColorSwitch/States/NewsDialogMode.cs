/*
 * Two modes: Manual at 0, the default, and Auto at 1.
 */
namespace Renrebex.ColorSwitch.States {
    public enum NewsDialogMode {
        Manual, Auto
    }
}
