/*
 * Move reward kinds: None at 0, then Stylish, Splashy and Stunning at 1 to 3.
 */
namespace Renrebex.ColorSwitch.GameLogic.Board.Events {
    public enum MoveRewardType {
        None,
        Stylish,
        Splashy,
        Stunning
    }
}
