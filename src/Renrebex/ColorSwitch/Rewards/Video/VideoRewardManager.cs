using System;
using Renrebex.Util;

namespace Renrebex.ColorSwitch.Rewards.Video
{
    /// <summary>
    /// Free coins for a rewarded video and the roulette: after a spin the roulette waits for its
    /// timer, and in between a video may be watched; the video's listeners hear when one is watched.
    /// </summary>
    public class VideoRewardManager
    {
        private const string RouletteTimePrefKey = "VideoRewardManager.RouletteTime";

        public event Action OnVideoClipCompletionAction;

        /// <summary>
        /// When the roulette may be spun again.
        /// </summary>
        private DateTime RouletteTime
        {
            get { return new DateTime(long.Parse(UserPrefs.GetString(RouletteTimePrefKey, "0")), DateTimeKind.Utc); }
        }

        public TimeSpan GetRouletteVideoTimeLeft
        {
            get
            {
                TimeSpan left = RouletteTime - DateTime.UtcNow;
                return left > TimeSpan.Zero ? left : TimeSpan.Zero;
            }
        }

        public bool IsRouletteTimerFinished
        {
            get { return GetRouletteVideoTimeLeft == TimeSpan.Zero; }
        }

        public bool CanShowRouletteButton
        {
            get { return Ads.RewardedVideo.IsReady; }
        }
    }
}
