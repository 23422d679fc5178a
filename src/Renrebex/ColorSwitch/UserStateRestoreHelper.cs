using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.Util;

namespace Renrebex.ColorSwitch {
    /// <summary>
    /// Keeps the level in play while it is played, so that when the game was stopped during it the
    /// next start offers to restore it, once.
    /// </summary>
    public class UserStateRestoreHelper {
        private const string LevelInPlayPref = "UserStateRestoreHelper.LevelInPlay";

        private readonly int LevelLeftInPlay = UserPrefs.GetInt(LevelInPlayPref);
        private bool Offered;

        public LevelManager LevelManager { get; set; }

        /// <summary>
        /// The game stopped in a level the last time, and its restore has not been offered yet.
        /// </summary>
        public bool IsRestoreReady => !Offered && LevelLeftInPlay > 0;

        public void SaveLevelInPlay(GameData gameData) {
            UserPrefs.SetInt(LevelInPlayPref, gameData.DisplayLevel);
            UserPrefs.SaveDelayed();
        }

        public void ClearLevelInPlay() {
            UserPrefs.Remove(LevelInPlayPref);
            UserPrefs.SaveDelayed();
        }

        /// <summary>
        /// The level to restore, the first time it is asked for; null after that.
        /// </summary>
        public RestoreDialogStateData GetRestoreDialogStateData() {
            if (!IsRestoreReady) {
                return null;
            }
            Offered = true;
            return new RestoreDialogStateData(LevelManager.GameDataOfDisplayLevel(LevelLeftInPlay));
        }
    }
}
