namespace Renrebex.ColorSwitch.GameLogic
{
    /// <summary>
    /// What finishing a level changed on the map: a new level unlocked, a new world reached.
    /// </summary>
    public class CompleteLevelInfo
    {
        public bool LevelUp;
        public bool WorldUp;
    }
}
