namespace Renrebex.Social.Network {
    /// <summary>
    /// The social network the game is joined to, and the player's session on it.
    /// </summary>
    public class SocialNetwork {
        public SocialNetworkType Type { get; set; }

        public SocialHelper SocialHelper { get; } = new SocialHelper();
    }
}
