using Renrebex.Grid.Iap.Purchase;

namespace Renrebex.ColorSwitch {
    /// <summary>
    /// The game's names for events of its services.
    /// </summary>
    public static class EventIds {
        public const int NotificationSocialUsersReloaded = Event.EventId.ALL_USERS_RELOADED;
        public const int OnGridIapRefresh = GridPurchasingHelper.GridIapsUpdateChange;
        public const int OnMessagesReceived = Event.EventId.INBOX_RELOADED;
    }
}
