namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// Triggers of the game machine: the screens of the game. RestoreState is set on the Menu
    /// parameter, so its value stands apart from MenuStateTriggers and GameDialogsStateTriggers.
    /// </summary>
    public enum GameStateTriggers {
        StartNewGame = 1,
        NextLevel = 2,
        OpenSettings = 3,
        RestoreState = 10,
        WatchVideo = 5,
        OpenMessageScene = 6,
        SwitchBack = 7
    }
}
