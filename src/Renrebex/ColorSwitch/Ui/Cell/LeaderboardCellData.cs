using Renrebex.ColorSwitch.Social;
using Renrebex.ColorSwitch.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.Ui.Cell
{
    /// <summary>
    /// One row of a level's friends' leaderboard: a friend with their result at the level, or the
    /// player, who has no friend's result.
    /// </summary>
    public class LeaderboardCellData : AbstractCellData
    {
        public LeaderboardCellData(CsSocialUser friendData, int score)
        {
            FriendData = friendData;
            Score = score;
        }

        public CsSocialUser FriendData { get; private set; }

        public int Score { get; private set; }

        public int FriendPosition { get; set; }

        protected override MonoBehaviour CreateCellController(Transform parent)
        {
            var cell = new GameObject("Friend" + FriendPosition);
            cell.transform.SetParent(parent, false);
            var text = cell.AddComponent<Text>();
            text.text = FriendPosition + ". " + FriendData.SocialFriend.DisplayName + " " + Score;
            return text;
        }
    }
}
