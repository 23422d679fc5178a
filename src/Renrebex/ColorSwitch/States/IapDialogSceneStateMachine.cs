namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// The coin shop machine's parameter; its values are IapDialogStateTriggers.
    /// </summary>
    public enum IapDialogSceneStateMachine {
        IapDialog = 103
    }
}
