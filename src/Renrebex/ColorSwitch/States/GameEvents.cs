/*
 * Integer ids of button messages, which state controllers match in OnMessageEvent: the lost-level
 * state handles Replay, and the won-level state handles Continue and InviteFriends. They use the
 * 2001 to 2019 range, apart from EventId's 3000s.
 */
namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// Messages of the menu, level map, menu dialog, pre-game and post-game buttons.
    /// </summary>
    public static class GameEvents {
        /// <summary>
        /// Each value is distinct, so one switch can tell the buttons apart.
        /// </summary>
        public const int SocialVotingRejected = 2001;
        public const int LevelSelect = 2002;
        public const int LevelForward = 2003;
        public const int LevelBack = 2004;
        public const int IapPopUpOpen = 2005;
        public const int FreeCoins = 2006;
        public const int FreeLive = 2007;
        public const int MessageButton = 2008;
        public const int MenuButton = 2009;
        public const int News = 2010;
        public const int Gdpr = 2011;
        public const int Angela = 2012;
        public const int Play = 2013;
        public const int BoosterSelect = 2014;
        public const int Continue = 2015;
        public const int Replay = 2016;
        public const int Gamewall = 2017;
        public const int HowToPlay = 2018;
        public const int InviteFriends = 2019;
    }
}
