using System;
using Renrebex.Logic;
using Renrebex.Util;
using static Renrebex.Logic.TutorialSM.Enum;

namespace Renrebex.ColorSwitch.Tutorial
{
    /// <summary>
    /// Runs the tutorials over the TutorialSM table: play reports its triggers here, and a step once
    /// done stays done in the preferences under its key.
    /// </summary>
    public class TutorialManager
    {
        public StateMachine TutorialSM { get; } = new StateMachine();

        /// <summary>
        /// Called with each trigger of play and its data.
        /// </summary>
        public event Action<TutorialTriggerTypeEnum, object> OnTrigger;

        public bool IsTutorialStepDone(string prefKey)
        {
            return UserPrefs.GetInt(prefKey, 0) == 1;
        }

        public void OnTutorialTrigger(TutorialTriggerTypeEnum trigger, object data)
        {
            if (OnTrigger != null)
            {
                OnTrigger(trigger, data);
            }
        }
    }
}
