using Renrebex.UI;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// The question before leaving: quit the game, or leave the level, warned that a life is lost
    /// when a move has been made.
    /// </summary>
    public class ExitAppDialogStateUiController : StateSequencerUiBehaviour {
        [SerializeField]
        private Localizer Title;

        [SerializeField]
        private Localizer Message;

        [SerializeField]
        private GameObject LifeLostWarning;

        [SerializeField]
        private SequenceAnimationSampler AngelaAnimation;

        public void SetUi(bool leavingLevel, bool moveMade) {
            Title.Localize(leavingLevel ? "exit.level.title" : "exit.app.title");
            Message.Localize(leavingLevel ? "exit.level.message" : "exit.app.message");
            LifeLostWarning.SetActive(moveMade);
        }

        public void PrepareAngelaAnimation() {
            AngelaAnimation.PrepareAnimation();
        }

        public float AngelaAnimationSample {
            get { return AngelaAnimation.SampleAnimation; }
            set { AngelaAnimation.SampleAnimation = value; }
        }
    }
}
