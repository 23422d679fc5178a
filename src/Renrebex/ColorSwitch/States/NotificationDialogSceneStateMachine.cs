namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// The notification machine's parameter; its values are GameDialogsStateTriggers.
    /// </summary>
    public enum NotificationDialogSceneStateMachine {
        NotificationDialog = 104
    }
}
