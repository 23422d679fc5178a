using Bradalia.Raven;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.Logic;
using UnityEngine;

namespace Renrebex.ColorSwitch.Tutorial
{
    /// <summary>
    /// A tutorial step on the screen: the popup with its text and the hand on the object it names,
    /// from the frame after the step starts (when the screen it belongs to is up) until it ends.
    /// </summary>
    public class TutorialStepController : MonoBehaviour
    {
        [SerializeField]
        protected TutorialPopupController Popup;

        [SerializeField]
        protected TutorialHandController Hand;

        [SerializeField]
        protected RavenSequence WobbleSequence;

        public TutorialStep Step { get; set; }

        protected virtual void Awake()
        {
            Popup.HidePopup(true);
            Hand.HideHand();
        }

        protected virtual void Start()
        {
            ShowPopup(true, false);
            ShowHand();
        }

        public void ShowPopup(bool show, bool instant)
        {
            if (show && Step.PopupKey != null)
            {
                Popup.ShowPopup(Step.PopupKey);
            }
            else
            {
                Popup.HidePopup(instant);
            }
        }

        public void ShowHand()
        {
            var target = FindActive(Step.HandTarget);
            if (target != null)
            {
                Hand.ShowHand(target.position);
            }
        }

        public void HideHand()
        {
            Hand.HideHand();
        }

        public void WobblePlay()
        {
            WobbleSequence.Play();
        }

        public void SetNextTutorialStep()
        {
            Manager<TutorialManager>.Instance.CompleteStep();
        }

        public virtual void EndStep()
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// The board hints its next move, with the line, and the hand points at it.
        /// </summary>
        protected void ShowHandOnHint()
        {
            var hintManager = GameManager.Instance.HintManager;
            hintManager.StartHinting(true, true, true);
            if (hintManager.NextHintPosition != null)
            {
                Hand.ShowHand(GameManager.Instance.Board.TilePosition(hintManager.NextHintPosition));
            }
        }

        /// <summary>
        /// The active object of that name on the screen, first found depth-first.
        /// </summary>
        protected static Transform FindActive(string name)
        {
            foreach (var candidate in Manager<Main>.Instance.GetComponentsInChildren<Transform>())
            {
                if (candidate.name == name)
                {
                    return candidate;
                }
            }
            return null;
        }
    }
}
