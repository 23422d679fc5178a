/*
 * Same two values as NewsDialogMode: Manual 0 and Auto 1.
 */
namespace Renrebex.ColorSwitch.States {
    public enum NewsPopUpMode {
        Manual, Auto
    }
}
