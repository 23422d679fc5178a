/*
 * Fly-out choice: None at 0 or FlyToGoals at 1.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board.Events {
    public enum FlyOutType {
        None,
        FlyToGoals
    }
}
