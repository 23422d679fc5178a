namespace Renrebex.ColorSwitch.UI.LevelTree {
    /// <summary>
    /// A level button on the map: which level it opens and where it stands on the path.
    /// </summary>
    public class LevelButtonData {
        public int WorldIndex;
        public int StageIndex;
        public int LevelIndex;
        public int DisplayLevel;
        public EmbeddedButtonPosition EmbeddedButtonPosition;
    }
}
