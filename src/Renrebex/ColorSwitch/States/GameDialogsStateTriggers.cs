namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// Triggers of the game dialogs machine. Life and OpenGdpr are set on the Menu parameter too, so
    /// their values stand apart from MenuStateTriggers and GameStateTriggers.RestoreState.
    /// </summary>
    public enum GameDialogsStateTriggers {
        Life = 8,
        OpenNewsPopUp = 2,
        OpenRoulette = 3,
        OpenGdpr = 9,
        OpenUpdateDialog = 5,
        OpenNotificationDialog = 6,
        OpenPushSubscribe = 7
    }
}
