namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// Values of DialogParameters: no dialog, the previous dialog, or a dialog by name.
    /// </summary>
    public static class DialogStates {
        public const int NoDialogState = 1;
    }
}
