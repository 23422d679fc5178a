using Renrebex.Common;
using Renrebex.Logic;
using Renrebex.Util;

namespace Renrebex.ColorSwitch.Utils {
    /// <summary>
    /// Whether a prompt of the map may open now: the update banner once a session when the grid
    /// announces an update, the rate-me dialog online until the player has answered it.
    /// </summary>
    public static class CanOpenDialogManager {
        public const string RateThisAppDonePrefKey = "RateThisApp.Done";

        private static bool UpdateBannerShown;

        public static bool CanOpenUpdateBanner() {
            var gridManager = Manager<Main>.Instance.GridManager;
            if (UpdateBannerShown || !gridManager.Ready || !gridManager.JsonData["ext"]["update"].AsBool) {
                return false;
            }
            UpdateBannerShown = true;
            return true;
        }

        public static bool CanOpenRateThisAppDialog() {
            return AppPlugin.IsNetworkAvailable && UserPrefs.GetInt(RateThisAppDonePrefKey, 0) == 0;
        }
    }
}
