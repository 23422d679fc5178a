namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// The game machine's parameter; its values are GameStateTriggers.
    /// </summary>
    public enum GameSceneStateMachine {
        Game = 100
    }
}
