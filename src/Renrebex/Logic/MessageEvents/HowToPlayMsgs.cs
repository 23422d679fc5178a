namespace Renrebex.Logic.MessageEvents {
    /// <summary>
    /// The how-to-play pages' buttons.
    /// </summary>
    public enum HowToPlayMsgs {
        EVENT_ON_PAGE_NEXT_CLICKED = 1501,
        EVENT_ON_PAGE_PREVIOUS_CLICKED = 1502
    }
}
