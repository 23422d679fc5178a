using Renrebex.ColorSwitch.States.Scene;

namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// The continue-to-play dialog's data: the level map to go on to.
    /// </summary>
    public class ContinueToPlayDialogStateData {
        public LevelTreeSceneStateControllerData LevelTreeStateData;
    }
}
