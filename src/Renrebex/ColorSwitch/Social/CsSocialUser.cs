using Renrebex.ColorSwitch.GameLogic;
using Renrebex.Social.Network;

namespace Renrebex.ColorSwitch.Social {
    /// <summary>
    /// A friend as the game knows them: their network profile, their id for messages, their language,
    /// the level they have reached, and their result at a level.
    /// </summary>
    public class CsSocialUser {
        public SocialFriend SocialFriend { get; set; }

        public string SocialId { get; set; }

        public string TradingId { get; set; }

        public string LanguageCode { get; set; }

        public int DisplayLevel { get; set; }

        /// <summary>
        /// The friend's result at the level a leaderboard shows.
        /// </summary>
        public LevelStatsData LevelData { get; set; }
    }
}
