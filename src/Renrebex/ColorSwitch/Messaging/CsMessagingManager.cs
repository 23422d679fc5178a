/*
 * Keeps an inbox of friend messages about lives and a per-friend cooldown on life requests. Loaded
 * messages pass through PrepareMessages, which keeps only those whose addressee matches a known
 * friend, deletes duplicates of the same type and friend, and counts unread ones. INBOX_RELOADED
 * fires only when the message count or unread count changes. Request times live in a JSON table
 * saved to UserPrefs, and grid data can override the cooldown length. Init must run first, because
 * it loads that table and subscribes to the grid, user-reload and push events that drive later
 * reloads and syncs.
 */
using System;
using System.Collections.Generic;
using Renrebex.Analytics.BigQuery;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.Social;
using Renrebex.Event;
using Renrebex.Social.Network;
using Renrebex.Threading.Task;
using Renrebex.Util;
using SimpleJSON;
using Renrebex.Common.Messaging;
using Renrebex.Common.Messaging.Database;

namespace Renrebex.ColorSwitch.Messaging {
    public class CsMessagingManager : MessagingManager {
        private const string LifeRequestTimesPrefKey = "CsMessagingManager.LifeRequestTimes";

        /// <summary>
        /// Default cooldown is one minute in devel builds and one day otherwise;
        /// UpdateLifeRequestCooldownTime replaces it with any positive value from grid data.
        /// </summary>
        private TimeSpan LifeRequestCooldownTime = BuildConfig.IsDevel ? TimeSpan.FromMinutes(1) :
            TimeSpan.FromDays(1);

        public int UnreadMessageCount { get; private set; }
        /// <summary>
        /// Number of ReloadMessages calls still waiting for a callback; each of the three callbacks
        /// decrements it once, so IsReloadingMessages turns false after all of them finish.
        /// </summary>
        private int ReloadingCount;
        public IList<CsMessage> Messages { get; private set; }

        public bool IsReloadingMessages {
            get { return ReloadingCount > 0; }
        }

        public SocialFriend Me {
            get { return SocialNetwork.SocialHelper.User; }
        }

        public MainGameLogic MainGameLogic { get; set; }
        public CsSocialUserManager SocialUserManager { get; set; }
        public SocialNetwork SocialNetwork { get; set; }
        public BigQueryTracker BqTracker { get; set; }

        /// <summary>
        /// Maps a friend's SocialId to the UTC time of the last life request to them; null until
        /// loaded or first written.
        /// </summary>
        private JSONNode LifeRequestUserIdTimes;
        /// <summary>
        /// Set on every change to the table so SaveLifeRequestTimes writes UserPrefs only when
        /// something changed.
        /// </summary>
        private bool LifeRequestTimesDirty;


        public override void Init() {
            base.Init();

            // Loaded before the grid update below so a cooldown override applies on top of stored
            // times.
            LifeRequestUserIdTimes = UserPrefs.GetJson(LifeRequestTimesPrefKey);

            if (GridManager.Ready) {
                OnGridUpdate(GridManager.JsonData);
            }

            ReloadMessages();

            EventBus.AddListener(EventId.GRID_UPDATE, OnGridUpdate);
            EventBus.AddListener(EventId.ALL_USERS_RELOADED, OnUsersReload);
            EventBus.AddListener(EventId.PUSH_RECEIVE, OnPushReceive);
        }

        private void OnGridUpdate(object eventData) {
            var gridJ = (JSONNode) eventData;
            UpdateLifeRequestCooldownTime(gridJ);
        }

        /// <summary>
        /// Removes only the stored copy; the in-memory table keeps its entries until Init loads it
        /// again.
        /// </summary>
        public void ClearPrefs() {
            UserPrefs.Remove(LifeRequestTimesPrefKey);
        }

        private void OnUsersReload(object eventData) {
            ReloadMessages();
        }

        private void OnPushReceive(object eventData) {
            var push = (JSONNode) eventData;

            // Only pushes whose "messages" flag is true trigger a sync; OnSync then reloads if new
            // messages arrived.
            if (push["messages"].AsBool) {
                SyncMessages();
            }
        }

        public void ReloadMessages() {
            var taskFeedback = new TaskFeedback<IList<InboxMessage>>(
                delegate { ReloadingCount--; },
                delegate(IList<InboxMessage> messages) {
                    // Overlapping reloads apply only the last result: with two in flight the
                    // counter is 2, so the first to finish drops to 1 and discards its list, and
                    // the second sees 1 and applies its list.
                    if (ReloadingCount > 1) {
                        ReloadingCount--;
                        return;
                    }

                    var changed = PrepareMessages(messages);
                    ReloadingCount--;

                    if (changed) {
                        EventBus.FireEvent(EventId.INBOX_RELOADED, Messages);
                    }
                },
                delegate(Exception e) {
                    O7Log.ErrorT(Tag, e, "Error loading messages");
                    ReloadingCount--;
                });

            ReloadingCount++;
            LoadMessages(taskFeedback);
        }

        protected override void OnSync(bool newIncomingMessages)
        {
            base.OnSync(newIncomingMessages);

            if (newIncomingMessages) {
                ReloadMessages();
            }
        }

        /// <summary>
        /// Re-runs filtering and counting on the messages already held, without loading from
        /// storage.
        /// </summary>
        public void RefilterMessages() {
            if (Messages == null) {
                return;
            }

            var messages = new List<Renrebex.Common.Messaging.Database.Message>(Messages.Count);
            for (var i = 0; i < Messages.Count; i++) {
                messages.Add(Messages[i].Message);
            }

            var changed = PrepareMessages(messages);

            if (changed) {
                EventBus.FireEvent(EventId.INBOX_RELOADED, Messages);
            }
        }

        /// <summary>
        /// Rebuilds Messages and UnreadMessageCount from scratch and reports whether either total
        /// changed, so replacing one message with another at equal totals reports no change.
        /// </summary>
        private bool PrepareMessages<T>(IList<T> messages) where T : Renrebex.Common.Messaging.Database.Message {
            var oldCount = CollectionUtils.Count(Messages);
            var oldUnreadCount = UnreadMessageCount;

            Messages = new List<CsMessage>(messages.Count);
            UnreadMessageCount = 0;

            for (var i = 0; i < messages.Count; i++) {
                var message = (Renrebex.Common.Messaging.Database.Message) messages[i];
                CsMessage filteredMessage;

                try {
                    // FilterMessage sees the list built so far, which is how a second message of
                    // the same type from the same friend is spotted.
                    filteredMessage = FilterMessage(message, Messages);
                } catch (Exception) {
                    // Any exception from filtering, including the duplicate exception, deletes the
                    // stored message without a reload and leaves it out.
                    DeleteMessage(message, null);
                    continue;
                }

                if (filteredMessage == null) {
                    // Messages from unknown users are skipped but not deleted, so they can appear
                    // after a later reload once that friend is known.
                    continue;
                }

                Messages.Add(filteredMessage);

                if (message.Read) {
                    continue;
                }

                UnreadMessageCount++;
            }

            return (oldCount != Messages.Count || oldUnreadCount != UnreadMessageCount);
        }

        private CsMessage FilterMessage(Renrebex.Common.Messaging.Database.Message message,
            IList<CsMessage> alreadyFilteredMessages) {
            var payload = message.Payload;
            Assert.NotNull(payload, "payload");
            var payloadJ = JSON.Parse(payload);
            Assert.NotNull(payloadJ, "payloadJ");

            // The addressee is matched against friends' TradingId, the same id that SendMessage
            // uses as recipient.
            var user = FindFriend(message.Addressee);

            if (user == null) {
                return null;
            }

            var type = (string) payloadJ["type"];


            for (var i = 0; i < alreadyFilteredMessages.Count; i++) {
                var alreadyFilteredMessage = alreadyFilteredMessages[i];

                if (alreadyFilteredMessage.Type != type) {
                    continue;
                }

                if (alreadyFilteredMessage.User != user) {
                    continue;
                }

                // Thrown rather than returned so PrepareMessages deletes the duplicate; the first
                // message of each type and friend wins.
                throw new Exception("Message with same type and user already exists (duplicate)");
            }

            var csMessage = new CsMessage(message, type, user);
            return csMessage;
        }

        private CsSocialUser FindFriend(string tradingId) {
            if (!SocialUserManager.HasAnyFriends) {
                return null;
            }

            var friends = SocialUserManager.Friends;
            for (var i = 0; i < friends.Count; i++) {
                var friend = friends[i];

                if (friend.TradingId != tradingId) {
                    continue;
                }

                // Friends without a SocialFriend are never matched, which keeps SendMessage's
                // assertion true for users taken from filtered messages.
                if (friend.SocialFriend == null) {
                    continue;
                }

                return friend;
            }

            return null;
        }

        public void AcceptLife(CsMessage message) {
            MainGameLogic.GiveLives(1, "social");
            DeleteMessage(message);
            // Accepting a life clears that friend's cooldown, so a request to them is allowed
            // again at once.
            CancelLifeRequestCooldown(message.User);

            BqTracker.CreateBuilder("lives-social", "life-accept")
                .SetP5(message.User.SocialId)
                .Add();
        }

        public void SendLife(CsMessage message) {
            GiveLifeToFriend(message.User);
            DeleteMessage(message);

            BqTracker.CreateBuilder("lives-social", "life-send")
                .SetP5(message.User.SocialId)
                .Add();
        }

        public void SendLifeRequests(IList<CsSocialUser> users, bool filterByLifeRequestCooldownTime = true) {
            if (users.Count == 0) {
                return;
            }

            // One timestamp for the whole batch, so all requested friends share the same recorded
            // time.
            var now = DateTime.UtcNow;

            var usersRequestedIds = new JSONArray();

            for (var i = 0; i < users.Count; i++) {
                var user = users[i];

                // Cooldown checks and writes pass save=false; the table is written once by
                // SaveLifeRequestTimes at the end.
                if (filterByLifeRequestCooldownTime && !CanRequestLife(user, now, false)) {
                    //Still on cooldown
                    continue;
                }

                RequestLifeFromFriend(user, false);
                SetLifeRequested(user, now, false);

                usersRequestedIds.Add(new JSONData(user.SocialId));
            }

            // Logged even when every user was on cooldown, with a requested count of zero against
            // the total friend count.
            BqTracker.CreateBuilder("lives-social", "life-request")
                .SetP3(usersRequestedIds.Count)
                .SetP4(CollectionUtils.Count(SocialUserManager.Friends))
                .SetCustomData(usersRequestedIds.ToString())
                .Add();

            // Sync pushes the queued requests instead of waiting for the next sync.
            SyncMessages();

            SaveLifeRequestTimes();
        }

        public void GiveLifeToFriend(CsSocialUser user) {
            SendMessage(user, "LIFE_GIVE");
        }

        public void RequestLifeFromFriend(CsSocialUser user, bool cancelLifeRequestCooldownTime = true) {
            SendMessage(user, "LIFE_NEEDS");

            // When true, a single request records the current time and saves at once, starting the
            // cooldown.
            if (cancelLifeRequestCooldownTime) {
                SetLifeRequested(user, DateTime.UtcNow);
            }
        }

        private void SendMessage(CsSocialUser user, string type) {
            Assert.NotNull(user.SocialFriend, "user.SocialFriend");

            var payloadJ = new JSONClass();
            // The payload carries only the message type; FilterMessage reads this "type" field
            // back when messages are loaded.
            payloadJ["type"] = type;

            SendMessage(
                SocialNetwork.SocialHelper.User.DisplayName,
                user.TradingId,
                user.LanguageCode,
                null,
                payloadJ.ToString(),
                null);
        }

        private void UpdateLifeRequestCooldownTime(JSONNode dataJ) {
            var seconds = dataJ["ext"]["nLCDT"].AsLong;
            // Missing or non-positive values leave the current cooldown unchanged.
            if (seconds <= 0) {
                return;
            }

            LifeRequestCooldownTime = TimeSpan.FromSeconds(seconds);
        }

        private bool CanRequestLife(CsSocialUser user, DateTime now, bool save = true) {
            if (LifeRequestUserIdTimes == null) {
                return true;
            }

            var lifeRequestTimeJ = LifeRequestUserIdTimes[user.SocialId];
            if (lifeRequestTimeJ == null) {
                return true;
            }

            var lifeRequestTime = lifeRequestTimeJ.AsDateTime;

            // A stored time in the future is reset to now and the request refused, so the friend
            // waits one full cooldown from this moment.
            if (lifeRequestTime > now) {
                SetLifeRequested(user, now, save);
                return false;
            }

            // Strictly after the cooldown: requested at 10:00 with a one-day cooldown, a check at
            // 10:00 next day is still refused.
            return lifeRequestTime + LifeRequestCooldownTime < now;
        }

        private void SetLifeRequested(CsSocialUser user, DateTime now, bool save = true) {
            if (LifeRequestUserIdTimes == null) {
                LifeRequestUserIdTimes = new JSONClass();
            }

            // Creates the entry if absent and overwrites an earlier time for the same friend.
            LifeRequestUserIdTimes[user.SocialId].AsDateTime = now;
            LifeRequestTimesDirty = true;

            if (save) {
                SaveLifeRequestTimes();
            }
        }


        private void CancelLifeRequestCooldown(CsSocialUser user, bool save = true) {
            if (LifeRequestUserIdTimes == null) {
                return;
            }

            // Returns null when this friend had no entry, in which case nothing is marked dirty or
            // saved.
            var requestTimeJ = LifeRequestUserIdTimes.Remove(user.SocialId);
            if (requestTimeJ == null) {
                return;
            }

            LifeRequestTimesDirty = true;

            if (save) {
                SaveLifeRequestTimes();
            }
        }

        private void SaveLifeRequestTimes() {
            if (!LifeRequestTimesDirty) {
                return;
            }

            UserPrefs.SetJson(LifeRequestTimesPrefKey, LifeRequestUserIdTimes);
            // Clears the dirty flag after handing the table to UserPrefs, so repeated calls
            // without changes write nothing.
            UserPrefs.SaveDelayed();
            LifeRequestTimesDirty = false;
        }

        private void DeleteMessage(CsMessage message, bool reloadMessages = true) {
            var taskFeedback = new TaskFeedback<bool>(
                delegate { },
                delegate(bool deleted) {
                    if (deleted) {
                        if (reloadMessages) {
                            ReloadMessages();
                        }
                    }
                },
                delegate { ReloadMessages(); });

            DeleteMessage(message.Message, taskFeedback);
        }
    }
}
