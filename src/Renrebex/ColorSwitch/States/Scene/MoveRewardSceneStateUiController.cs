/*
 * Shows the localized praise for the moves left, and passes the end of its UI sequence on to
 * whatever the state put in OnSequenceEnd. The sequence's end delegate is hooked on state enter
 * and cleared on exit, so a later end no longer reaches this controller.
 */
using System;
using Renrebex.UI;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The praise for the moves left when a level is won; its state hears when its sequence ends.
    /// </summary>
    public class MoveRewardSceneStateUiController : StateSequencerUiBehaviour
    {
        [SerializeField]
        private Localizer RewardText;

        public Action OnSequenceEnd;

        public override void OnStateEnter(Type previousStateType, object userData)
        {
            UiSequence.e_OnEndDelegate = sequence => OnSequenceEndInvoke();
            base.OnStateEnter(previousStateType, userData);
        }

        public override void OnStateExit(Type nextStateType)
        {
            UiSequence.e_OnEndDelegate = null;
            base.OnStateExit(nextStateType);
        }

        public void SetReward(string rewardKey)
        {
            RewardText.Localize(rewardKey);
        }

        public void OnSequenceEndInvoke()
        {
            // When no state has set the callback, the sequence's end does nothing.
            if (OnSequenceEnd != null)
            {
                OnSequenceEnd();
            }
        }
    }
}
