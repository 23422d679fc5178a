using System;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// The notice that Facebook is connected, with the coins the log-in earned (its data), if any.
    /// </summary>
    public class FacebookConnectedNotificationDialogStateUiController : StateSequencerUiBehaviour {
        [SerializeField]
        private GameObject RewardLayout;

        [SerializeField]
        private Text RewardAmountText;

        protected override void Awake() {
            base.Awake();
            // As the scene had it: the amount stands in its layout.
            RewardAmountText.transform.SetParent(RewardLayout.transform, false);
        }

        public override void OnStateEnter(Type previousStateType, object userData) {
            base.OnStateEnter(previousStateType, userData);
            var reward = (int)userData;
            RewardLayout.SetActive(reward > 0);
            RewardAmountText.text = "+" + StringFormatHelper.FormatWithHairSpace(reward);
        }
    }
}
