namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// Values of the notification parameters: the notification dialog.
    /// </summary>
    public static class SceneStates {
        public const int NotificationDialogState = 1;
    }
}
