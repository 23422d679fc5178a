using System.Collections.Generic;
using Renrebex.ColorSwitch.Messaging;
using Renrebex.Logic;
using Renrebex.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.States
{
    /// <summary>
    /// The messages scene: the player's lives and a row for each friend's message (Message0,
    /// Message1 ...), a life to accept or a request for one.
    /// </summary>
    public class MessagesStateUiController : StateSequencerUiBehaviour
    {
        [SerializeField]
        private Text LivesText;

        [SerializeField]
        private Transform MessageList;

        public void UpdateLivesCount()
        {
            LivesText.text = Manager<Main>.Instance.MainGameLogic.Lives.ToString();
        }

        public void SetMessages(IList<CsMessage> messages)
        {
            foreach (Transform row in MessageList)
            {
                Destroy(row.gameObject);
            }
            for (var i = 0; i < messages.Count; i++)
            {
                var row = new GameObject("Message" + i);
                row.transform.SetParent(MessageList, false);
                row.AddComponent<Localizer>().Localize("messages." + messages[i].Type.ToLowerInvariant(), messages[i].User.SocialFriend.DisplayName);
            }
        }
    }
}
