namespace Renrebex.Social.Network {
    /// <summary>
    /// A person on the social network: the player or a friend.
    /// </summary>
    public class SocialFriend {
        public SocialFriend(string id, string displayName) {
            Id = id;
            DisplayName = displayName;
        }

        public string Id { get; private set; }

        public string DisplayName { get; private set; }

        /// <summary>
        /// Where the person's picture is.
        /// </summary>
        public string ImageUrl { get; set; }
    }
}
