using Renrebex.ColorSwitch.States.Scene;
using Renrebex.ColorSwitch.UI.TouchButton;
using Renrebex.Logic;
using UnityEngine;

namespace Renrebex.ColorSwitch.Tutorial
{
    /// <summary>
    /// A step on the map: the hand and the popup on the level to play, whose button wobbles.
    /// </summary>
    public class TutMainLevelTree : TutorialStepController
    {
        public void AnimateLevel()
        {
            FindActive(Step.HandTarget).GetComponent<LevelButtonController>().WobbleSequence.Play();
        }

        public void ShowPopup(string key)
        {
            Popup.ShowPopup(key);
        }
    }

    public class TutMainLevelTree1 : TutMainLevelTree
    {
        public void ShowStepPopup()
        {
            ShowPopup(true, false);
        }
    }

    /// <summary>
    /// The first step on the map, where the world's character takes part in the step's animation.
    /// </summary>
    public class TutMainLevelTree1Deluxe : TutMainLevelTree1
    {
        public void AssignModelToSequence()
        {
            var levelManager = Manager<Main>.Instance.LevelManager;
            var worldIndex = levelManager.WorldOfDisplayLevel(levelManager.GetDisplayCurrentLevel()).WorldIndex;
            var model = Manager<Main>.Instance.GetComponentInChildren<LevelTreeSceneStateUiController>().GetModelImageAtIndex(worldIndex);
            WobbleSequence.SetActorParameter("Model", model.gameObject);
        }
    }

    /// <summary>
    /// The menu's step: the menu opens, its how-to-play button comes over the step, and a touch
    /// anywhere may end it.
    /// </summary>
    public class TutMainMenuDeluxe : TutorialStepController, UnityEngine.EventSystems.IPointerClickHandler
    {
        private Transform HowToPlayButton;
        private Transform HowToPlayButtonParent;

        public bool TouchCatcherTriggersStep { get; set; }

        public void OpenMenu()
        {
            Manager<MessageEventManager>.Instance.Post(States.GameEvents.MenuButton);
        }

        public void ReparentHowToPlayButton()
        {
            HowToPlayButton = FindActive("HowToPlayButton");
            if (HowToPlayButton != null)
            {
                HowToPlayButtonParent = HowToPlayButton.parent;
                HowToPlayButton.SetParent(transform, true);
            }
        }

        public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (TouchCatcherTriggersStep)
            {
                SetNextTutorialStep();
            }
        }

        public override void EndStep()
        {
            if (HowToPlayButton != null)
            {
                HowToPlayButton.SetParent(HowToPlayButtonParent, true);
            }
            base.EndStep();
        }
    }

    /// <summary>
    /// The first pre-game: the hand on Play, which its animation presses.
    /// </summary>
    public class TutMainPregameL1Deluxe : TutorialStepController
    {
        public void TriggerBasics()
        {
            Manager<MessageEventManager>.Instance.Post(States.GameEvents.Play);
        }
    }

    public class TutMainPregameL2 : TutorialStepController
    {
    }

    public class TutMainPregameBoxesL3Deluxe : TutorialStepController
    {
    }

    public class TutMainPregameL34 : TutorialStepController
    {
    }

    public class TutMainPregameL7 : TutorialStepController
    {
    }

    public class TutMainPregameBooster3 : TutorialStepController
    {
    }
}
