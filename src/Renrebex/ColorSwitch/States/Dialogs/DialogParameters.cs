namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// Parameters by which a dialog moves the dialog layer.
    /// </summary>
    public static class DialogParameters {
        public const int StateChangeTrigger = 109;
        public const int SwitchToIapDialogWithDataTrigger = 110;
        public const int SwitchToNotificationDialogTrigger = 111;
        public const int SwitchToNewsPopUpDialogWithDataTrigger = 112;
    }
}
