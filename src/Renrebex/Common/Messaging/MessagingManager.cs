/*
 * Wraps the messaging server's inbox. Loading copies each server message into an InboxMessage and
 * reports either the list or the thrown exception through its task feedback; deleting reports the
 * server's answer the same way. Sent messages are only queued in memory and go out when
 * SyncMessages runs. The sync then compares the server's message ids with those seen by earlier
 * loads and tells subclasses, through OnSync, whether any are new.
 */
using System;
using System.Collections.Generic;
using Renrebex.Common.Messaging.Database;
using Renrebex.Event;
using Renrebex.Grid;
using Renrebex.Threading.Task;
using Inbox = MessagingServer.Inbox;

namespace Renrebex.Common.Messaging {
    /// <summary>
    /// The player's messages with friends, kept by the messaging server: loading and deleting answer
    /// through their task feedback; sent messages wait for the next sync, which also tells whether
    /// new messages have come in.
    /// </summary>
    public class MessagingManager {
        /// <summary>
        /// Each entry holds sender, recipient, language code and payload, in the order SyncMessages
        /// passes them to Inbox.Send. The title and data arguments are not queued.
        /// </summary>
        private readonly List<string[]> Outbox = new List<string[]>();
        /// <summary>
        /// Only LoadMessages adds to this set, so until a load has run, every message counts as new
        /// at a sync.
        /// </summary>
        private readonly HashSet<string> KnownMessageIds = new HashSet<string>();

        public string Tag {
            get { return GetType().Name; }
        }

        public GridManager GridManager { get; set; }

        public EventBus EventBus { get; set; }

        public virtual void Init() {
        }

        protected void LoadMessages(TaskFeedback<IList<InboxMessage>> taskFeedback) {
            IList<InboxMessage> messages = new List<InboxMessage>();
            // If reading fails partway through, the ids already read stay known even though the
            // feedback receives no list.
            try {
                foreach (var message in Inbox.Messages()) {
                    messages.Add(new InboxMessage { Id = message.Id, Addressee = message.Addressee, Payload = message.Payload, Read = message.Read });
                    KnownMessageIds.Add(message.Id);
                }
            } catch (Exception e) {
                taskFeedback.OnFailure(e);
                return;
            }
            taskFeedback.OnSuccess(messages);
        }

        protected void DeleteMessage(Message message, TaskFeedback<bool> taskFeedback) {
            bool deleted;
            try {
                deleted = Inbox.Delete(message.Id);
            } catch (Exception e) {
                taskFeedback.OnFailure(e);
                return;
            }
            taskFeedback.OnSuccess(deleted);
        }

        protected void SendMessage(string senderName, string recipient, string languageCode, string title, string payload, string data) {
            Outbox.Add(new[] { senderName, recipient, languageCode, payload });
        }

        /// <summary>
        /// Sends the waiting messages and looks for new ones.
        /// </summary>
        public void SyncMessages() {
            foreach (var message in Outbox) {
                Inbox.Send(message[0], message[1], message[2], message[3]);
            }
            Outbox.Clear();

            // This is true if any server message has an id no load has seen. The sync itself
            // records no ids, so a message keeps being reported as new at each sync until a load
            // reads it.
            bool newIncomingMessages = false;
            foreach (var message in Inbox.Messages()) {
                newIncomingMessages |= !KnownMessageIds.Contains(message.Id);
            }
            OnSync(newIncomingMessages);
        }

        protected virtual void OnSync(bool newIncomingMessages) {
        }
    }
}
