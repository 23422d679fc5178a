using Renrebex.Common.Messaging.Database;

namespace Renrebex.Common.Messaging {
    /// <summary>
    /// A message in the player's inbox.
    /// </summary>
    public class InboxMessage : Message {
    }
}
