/*
 * Scene type choice: Full at 0, the default, and Popup at 1.
 */
namespace Renrebex.ColorSwitch.States {
    public enum NewsDialogSceneType {
        Full, Popup
    }
}
