using Renrebex.Logic;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// While the roulette waits: a rewarded video for coins. OK watches it; once watched, the dialog
    /// shows the reward.
    /// </summary>
    public class WatchVideoDialogStateController : MessageDialogStateController
    {
        private int Reward;

        protected override bool CanCancel
        {
            get { return Reward == 0; }
        }

        protected override object[] MessageValues
        {
            get { return new object[] { Rewards.Video.VideoRewardManager.VideoReward }; }
        }

        protected override string MessageKey(object userData)
        {
            var videoRewardManager = Manager<Main>.Instance.VideoRewardManager;
            Reward = videoRewardManager.VideoRewardToShow;
            videoRewardManager.VideoRewardToShow = 0;
            return Reward > 0 ? "video.rewarded" : "video.offer";
        }

        protected override void OnConfirm()
        {
            if (Reward == 0)
            {
                Manager<Main>.Instance.VideoRewardManager.ShowRewardedVideo();
            }
        }
    }
}
