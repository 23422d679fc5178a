namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// Triggers of the coin shop machine.
    /// </summary>
    public enum IapDialogStateTriggers {
        Open = 1
    }
}
