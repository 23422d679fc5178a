namespace Renrebex.Ui {
    /// <summary>
    /// The buttons of the game's menu bar: a power-up, and the power bar's info and its done.
    /// </summary>
    public enum MenuBarMessages {
        EVENT_ON_POWER_UP_LOCK_CLICKED = 1201,
        EVENT_ON_INFO_CLICKED = 1202,
        EVENT_ON_INFO_DONE_CLICKED = 1203
    }
}
