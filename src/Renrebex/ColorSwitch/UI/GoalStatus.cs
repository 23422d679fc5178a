/*
 * Goal outcome: NONE at 0 by default, then Achieved 1 and Failed 2.
 */
namespace Renrebex.ColorSwitch.UI {
    public enum GoalStatus {
        NONE, Achieved, Failed
    }
}
