/*
 * Five reactivity modes, from None at 0 to SuperEpic at 4.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board {
    public enum TrashReactivityMode {
        None,
        Restrictive,
        Random,
        Epic,
        SuperEpic
    }
}
