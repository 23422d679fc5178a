namespace Renrebex.Logic.MessageEvents {
    /// <summary>
    /// Messages of the system: the back key, and a booster dialog closing.
    /// </summary>
    public enum MsgEventMessages {
        EVENT_ON_BACK = 1001,
        EVENT_ON_CLOSE_BOOSTERS_DIALOG = 1002
    }
}
