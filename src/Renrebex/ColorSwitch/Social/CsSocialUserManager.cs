using System.Collections.Generic;
using Renrebex.Event;

namespace Renrebex.ColorSwitch.Social {
    /// <summary>
    /// The player's friends in the game and the levels they stand at; ALL_USERS_RELOADED tells when
    /// they have been loaded anew.
    /// </summary>
    public class CsSocialUserManager {
        public IList<CsSocialUser> Friends { get; } = new List<CsSocialUser>();

        public EventBus EventBus { get; set; }

        public void SetFriends(IEnumerable<CsSocialUser> friends) {
            Friends.Clear();
            foreach (var friend in friends) {
                Friends.Add(friend);
            }
            EventBus.FireEvent(EventId.ALL_USERS_RELOADED);
        }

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
