namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// The game dialogs machine's parameter; its values are GameDialogsStateTriggers.
    /// </summary>
    public enum GameDialogsSceneStateMachine {
        GameDialogs = 102
    }
}
