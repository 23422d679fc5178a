/*
 * Popup choice: Home at 0, the default, and AnimalZone at 1.
 */
namespace Renrebex.ColorSwitch.States {
    public enum WatchVideoPopupType {
        Home, AnimalZone
    }
}
