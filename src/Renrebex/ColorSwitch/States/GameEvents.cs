namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// Messages of the menu and level map buttons.
    /// </summary>
    public static class GameEvents {
        public const int SocialVotingRejected = 2001;
    }
}
