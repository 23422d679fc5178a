namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// Triggers of the game machine: the screens of the game.
    /// </summary>
    public enum GameStateTriggers {
        StartNewGame = 1,
        NextLevel = 2,
        OpenSettings = 3,
        RestoreState = 4,
        WatchVideo = 5,
        OpenMessageScene = 6,
        SwitchBack = 7
    }
}
