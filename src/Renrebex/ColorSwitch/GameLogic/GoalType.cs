/*
 * Goal kinds: None at 0, then eleven goals at 1 to 11, with Star1 to Star3 being 1 to 3.
 */
namespace Renrebex.ColorSwitch.GameLogic {
    public enum GoalType {
        None,
        Star1,
        Star2,
        Star3,
        Gems,
        CollectAll,
        Buttons,
        Glue,
        ClearBoxes,
        CleanInk,
        CollectConstructors,
        RemoveShifters
    }
}
