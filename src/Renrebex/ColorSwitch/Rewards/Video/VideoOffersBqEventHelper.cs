/*
 * Sends the free-coins offer's analytics events through the BigQuery tracker. Each event goes
 * under the video-offers category, with the scene type's name as its first parameter. The complete
 * event also carries the reward as its second.
 */
using Renrebex.Analytics.BigQuery;
using Renrebex.ColorSwitch.States;

namespace Renrebex.ColorSwitch.Rewards.Video
{
    /// <summary>
    /// The analytics events of the free-coins offer: its button shown and clicked, a video completed.
    /// </summary>
    public class VideoOffersBqEventHelper
    {
        /// <summary>
        /// All three events share this category, so they group together apart from other events.
        /// </summary>
        private const string Category = "video-offers";

        public BigQueryTracker BqTracker { get; set; }

        public void CreateButtonShowEvent(WatchVideoSceneType sceneType)
        {
            BqTracker.CreateBuilder(Category, "button-show").SetP1(sceneType.ToString()).Add();
        }

        public void CreateButtonClickEvent(WatchVideoSceneType sceneType)
        {
            BqTracker.CreateBuilder(Category, "button-click").SetP1(sceneType.ToString()).Add();
        }

        public void CreateCompleteEvent(WatchVideoSceneType sceneType, string reward)
        {
            // The reward string is passed on as given.
            BqTracker.CreateBuilder(Category, "complete").SetP1(sceneType.ToString()).SetP2(reward).Add();
        }
    }
}
