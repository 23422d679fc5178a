/*
 * Fills the Facebook connect invitation: the reward layout is shown with its coin amount or hidden
 * when there is no reward, and the gold label is shown or hidden and given its "+" amount apart
 * from that layout.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// The invitation to connect to Facebook: the coins it rewards, or no reward once given.
    /// </summary>
    public class FacebookConnectDialogStateUiController : StateSequencerUiBehaviour {
        [SerializeField]
        private GameObject RewardLayout;

        [SerializeField]
        private Text RewardAmountText;

        [SerializeField]
        private GameObject GoldLabel;

        [SerializeField]
        private Text GoldLabelText;

        /// <summary>
        /// Shows the layout before filling it, so a call after SetNoRewardLayout shows the reward
        /// again.
        /// </summary>
        public void SetCoinRewardAmount(int amount) {
            RewardLayout.SetActive(true);
            RewardAmountText.text = StringFormatHelper.FormatWithHairSpace(amount);
        }

        public void SetNoRewardLayout() {
            RewardLayout.SetActive(false);
        }

        public void SetGoldLabelVisibility(bool visible) {
            GoldLabel.SetActive(visible);
        }

        public void SetGoldLabelText(int amount) {
            GoldLabelText.text = "+" + StringFormatHelper.FormatWithHairSpace(amount);
        }
    }
}
