namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// Triggers of the menu machine: the dialogs over the menu and level map.
    /// </summary>
    public enum MenuStateTriggers {
        OpenSocialVotingReject = 1,
        Open = 2,
        OpenLoginDialog = 3,
        OpenInviteDialog = 4,
        SwitchBack = 5
    }
}
