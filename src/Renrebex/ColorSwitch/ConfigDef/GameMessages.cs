namespace Renrebex.ColorSwitch.ConfigDef {
    /// <summary>
    /// Messages of play: the power-up info closed, the hint dismissed.
    /// </summary>
    public enum GameMessages {
        EVENT_ON_CLOSE_POWER_UP_INFO = 1301,
        EVENT_ON_HINT = 1302
    }
}
