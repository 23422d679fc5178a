using Renrebex.Event;

namespace Renrebex.Grid.Iap.Purchase {
    /// <summary>
    /// Tells the game when the packs that the grid serves have changed, and when the player's log-in
    /// has changed (a pack may reward it).
    /// </summary>
    public class GridPurchasingHelper {
        public const int LoginStateChange = -50;
        public const int GridIapsUpdateChange = -51;

        public EventBus EventBus { get; set; }

        public void Init() {
            EventBus.AddListener(EventId.GRID_UPDATE, OnGridUpdate);
        }

        private void OnGridUpdate(object eventData) {
            EventBus.FireEvent(GridIapsUpdateChange);
        }

        public void OnLoginStateChanged() {
            EventBus.FireEvent(LoginStateChange);
        }
    }
}
