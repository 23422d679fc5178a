using System;
using Renrebex.Analytics.BigQuery;
using Renrebex.Common;

namespace Renrebex.Bee7 {
    /// <summary>
    /// The game wall: whether it can be shown, showing it, and what happens when it closes.
    /// </summary>
    public class PublisherHelper {
        public global::Bee7.Publisher PublisherPlugin { get; } = new global::Bee7.Publisher();

        public BigQueryTracker BqTracker { get; set; }

        /// <summary>
        /// Called when the wall is hidden.
        /// </summary>
        public Action OnCloseGameWall;

        public PublisherHelper() {
            PublisherPlugin.OnGameWallHidden += () => OnCloseGameWall?.Invoke();
        }

        public bool CheckGameWallConditions() {
            return AppPlugin.IsNetworkAvailable && PublisherPlugin.IsGameWallAvailable;
        }

        public void ShowGameWallWithNotifications(Action onShown) {
            PublisherPlugin.ShowGameWall(onShown);
            BqTracker.CreateBuilder("gamewall", "show").Add();
        }

        public void OnGameWallCloseImpression() {
            BqTracker.CreateBuilder("gamewall", "close").Add();
        }
    }
}
