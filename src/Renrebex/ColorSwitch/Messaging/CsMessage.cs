using Renrebex.ColorSwitch.Social;
using Renrebex.Common.Messaging.Database;

namespace Renrebex.ColorSwitch.Messaging {
    /// <summary>
    /// A friend's message in the game: its type (a life given, a life asked for) and the friend.
    /// </summary>
    public class CsMessage {
        public CsMessage(Message message, string type, CsSocialUser user) {
            Message = message;
            Type = type;
            User = user;
        }

        public Message Message { get; private set; }

        public string Type { get; private set; }

        public CsSocialUser User { get; private set; }
    }
}
