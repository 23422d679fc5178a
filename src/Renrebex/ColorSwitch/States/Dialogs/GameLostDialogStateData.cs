namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// Why a level was lost.
    /// </summary>
    public class GameLostDialogStateData {
        public bool IsOutOfMoves;
    }
}
