using System;
using Renrebex.Event;
using Renrebex.Util;

namespace Renrebex.ColorSwitch.Rewards.Video
{
    /// <summary>
    /// Free coins for a rewarded video and the roulette: a spin gives one of the roulette's rewards
    /// and starts its timer, and in between a video may be watched for its reward; the video's
    /// listeners hear when one is watched. Each change of the offer is told with
    /// VideoStateChangedEventId.
    /// </summary>
    public class VideoRewardManager
    {
        public const int VideoStateChangedEventId = -160;
        public const int VideoReward = 20;

        private const string RouletteTimePrefKey = "VideoRewardManager.RouletteTime";

        private static readonly TimeSpan RouletteInterval = TimeSpan.FromHours(4);
        private static readonly int[] RouletteRewards = { 20, 50, 100, 200 };
        private readonly Random Random = new Random();

        public event Action OnVideoClipCompletionAction;

        public EventBus EventBus { get; set; }

        public CSCurrencyManager CurrencyManager { get; set; }

        /// <summary>
        /// The coins the last video gave, until they have been shown.
        /// </summary>
        public int VideoRewardToShow { get; set; }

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

        public int SpinRoulette()
        {
            var reward = RouletteRewards[Random.Next(RouletteRewards.Length)];
            CurrencyManager.GotFreeCurrency(CSCurrencyManager.Coins, reward, "free-coins", "roulette", true, true);
            UserPrefs.SetString(RouletteTimePrefKey, (DateTime.UtcNow + RouletteInterval).Ticks.ToString());
            UserPrefs.SaveDelayed();
            EventBus.FireEvent(VideoStateChangedEventId, this);
            return reward;
        }

        public void ShowRewardedVideo()
        {
            Ads.RewardedVideo.Show(() =>
            {
                CurrencyManager.GotFreeCurrency(CSCurrencyManager.Coins, VideoReward, "free-coins", "video", true, true);
                VideoRewardToShow = VideoReward;
                EventBus.FireEvent(VideoStateChangedEventId, this);
                if (OnVideoClipCompletionAction != null)
                {
                    OnVideoClipCompletionAction();
                }
            });
        }
    }
}
