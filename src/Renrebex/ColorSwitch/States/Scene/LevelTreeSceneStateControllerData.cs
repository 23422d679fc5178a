using Renrebex.ColorSwitch.GameLogic;

namespace Renrebex.ColorSwitch.States.Scene {
    /// <summary>
    /// What the level map is opened with: what the last level changed, the level played, and whether
    /// a move was made in it.
    /// </summary>
    public class LevelTreeSceneStateControllerData {
        public CompleteLevelInfo CompleteLevelInfo = new CompleteLevelInfo();

        public GameData PreviousGameData;

        public bool CurrentLevelPlayed;

        public bool MoveMade;
    }
}
