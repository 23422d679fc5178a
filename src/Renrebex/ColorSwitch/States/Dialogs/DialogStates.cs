namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// Values of DialogParameters: no dialog, the previous dialog, or a dialog by name.
    /// </summary>
    public static class DialogStates {
        public const int NoDialogState = 1;
        public const int PreviousDialogState = 2;
        public const int IapDialogState = 3;
        public const int NewsPopUpDialog = 4;
    }
}
