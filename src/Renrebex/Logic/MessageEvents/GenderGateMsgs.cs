namespace Renrebex.Logic.MessageEvents {
    /// <summary>
    /// The gender gate's buttons.
    /// </summary>
    public enum GenderGateMsgs {
        EVENT_ON_MALE_CLICKED = 1101,
        EVENT_ON_FEMALE_CLICKED = 1102,
        EVENT_ON_X_CLICKED = 1103
    }
}
