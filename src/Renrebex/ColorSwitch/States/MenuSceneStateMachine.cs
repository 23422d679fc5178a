namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// The menu machine's parameter; its values are MenuStateTriggers.
    /// </summary>
    public enum MenuSceneStateMachine {
        Menu = 101
    }
}
