namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// Triggers of the game dialogs machine.
    /// </summary>
    public enum GameDialogsStateTriggers {
        Life = 1,
        OpenNewsPopUp = 2,
        OpenRoulette = 3,
        OpenGdpr = 4,
        OpenUpdateDialog = 5,
        OpenNotificationDialog = 6,
        OpenPushSubscribe = 7
    }
}
