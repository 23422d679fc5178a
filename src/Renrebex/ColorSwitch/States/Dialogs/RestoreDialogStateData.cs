using Renrebex.ColorSwitch.GameLogic;

namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// The level that was in play when the game last stopped, for the restore dialog.
    /// </summary>
    public class RestoreDialogStateData {
        public RestoreDialogStateData(GameData gameData) {
            GameData = gameData;
        }

        public GameData GameData { get; private set; }
    }
}
