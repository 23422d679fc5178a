using System.Collections.Generic;

namespace Renrebex.ColorSwitch.Social {
    /// <summary>
    /// The player's friends in the game and the levels they stand at.
    /// </summary>
    public class CsSocialUserManager {
        public IList<CsSocialUser> Friends { get; } = new List<CsSocialUser>();

        public bool HasAnyFriends {
            get { return Friends.Count > 0; }
        }

        /// <summary>
        /// The friends by the level they have reached.
        /// </summary>
        public Dictionary<int, List<CsSocialUser>> PrepareLevelFriends() {
            var levelFriends = new Dictionary<int, List<CsSocialUser>>();
            foreach (var friend in Friends) {
                List<CsSocialUser> friends;
                if (!levelFriends.TryGetValue(friend.DisplayLevel, out friends)) {
                    friends = new List<CsSocialUser>();
                    levelFriends[friend.DisplayLevel] = friends;
                }
                friends.Add(friend);
            }
            return levelFriends;
        }
    }
}
