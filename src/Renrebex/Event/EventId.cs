namespace Renrebex.Event {
    /// <summary>
    /// Ids of the events that the game's services fire on the EventBus.
    /// </summary>
    public static class EventId {
        public const int GRID_UPDATE = -20;
        public const int ALL_USERS_RELOADED = -30;
        public const int INBOX_RELOADED = -40;
        public const int PUSH_RECEIVE = -60;
    }
}
