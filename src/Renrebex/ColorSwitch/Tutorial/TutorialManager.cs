using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.Logic;
using Renrebex.Util;
using UnityEngine;
using static Renrebex.Logic.TutorialSM.Enum;

namespace Renrebex.ColorSwitch.Tutorial
{
    /// <summary>
    /// Runs the tutorials over the TutorialSM table: play reports its triggers here, and each moves
    /// the MainDeluxe step as TutorialStepTransitions has it. A step shows its component until the
    /// next; a tutorial once done stays done in the preferences under TutorialManager.State.Name and
    /// does not start again. Setting the Main parameter to Inactive stops the step shown.
    /// </summary>
    public class TutorialManager
    {
        private const string PrefKeyPrefix = "TutorialManager.State.";

        /// <summary>
        /// The tutorials, by the names the debug actions reset.
        /// </summary>
        private static readonly string[] TutorialNames =
        {
            "Basic", "GoalsStar", "BoxesL3", "Boxes", "Gems", "PowerBar", "Booster1", "PowerUp1", "Paint", "Menu",
            "CollecAll", "PowerUp2", "Booster2", "GlitterJar", "Booster3", "Slime", "PaintBox"
        };

        private TutorialStepController StepController;

        public TutorialManager()
        {
            TutorialSM.OnTrigger += OnStepChange;
        }

        public StateMachine TutorialSM { get; } = new StateMachine();

        private int CurrentStep
        {
            get { return TutorialSM.GetIntParameter(Logic.TutorialSM.Parameters.MainDeluxe); }
        }

        public bool IsTutorialStepDone(string prefKey)
        {
            return UserPrefs.GetInt(prefKey, 0) == 1;
        }

        public void MarkTutorialsAsDone()
        {
            foreach (var name in TutorialNames)
            {
                UserPrefs.SetInt(PrefKeyPrefix + name, 1);
            }
            UserPrefs.SaveDelayed();
        }

        public void MarkTutorialsAsNotDone()
        {
            foreach (var name in TutorialNames)
            {
                UserPrefs.Remove(PrefKeyPrefix + name);
            }
            UserPrefs.SaveDelayed();
        }

        public void OnTutorialTrigger(TutorialTriggerTypeEnum trigger, object data)
        {
            var row = TutorialStepTransitions.Find(CurrentStep, trigger, LevelOf(trigger));
            if (row != null)
            {
                MoveTo(row.To);
            }
        }

        /// <summary>
        /// The step shown ends its tutorial by itself.
        /// </summary>
        public void CompleteStep()
        {
            MoveTo(TutorialStepTransitions.Done);
        }

        /// <summary>
        /// The map's triggers come at the player's level; those of a level at the level played.
        /// </summary>
        private static int LevelOf(TutorialTriggerTypeEnum trigger)
        {
            var gameManager = GameManager.Instance;
            if (trigger == TutorialTriggerTypeEnum.OnLevelClicked || trigger == TutorialTriggerTypeEnum.OnLevelRestart
                || gameManager == null || gameManager.GameData == null)
            {
                return Manager<Main>.Instance.LevelManager.GetDisplayCurrentLevel();
            }
            return gameManager.GameData.DisplayLevel;
        }

        private void MoveTo(int stepValue)
        {
            if (stepValue == TutorialStepTransitions.Done)
            {
                UserPrefs.SetInt(PrefKeyPrefix + TutorialStepTransitions.FindStep(CurrentStep).Name, 1);
                UserPrefs.SaveDelayed();
                stepValue = MainDeluxe.None;
            }
            var step = TutorialStepTransitions.FindStep(stepValue);
            if (step != null && IsTutorialStepDone(PrefKeyPrefix + step.Name))
            {
                return;
            }
            TutorialSM.SetIntTriggerParameter(Logic.TutorialSM.Parameters.MainDeluxe, stepValue);
        }

        private void OnStepChange(int parameter, int value, object userData)
        {
            if (parameter == Logic.TutorialSM.Parameters.Main && value == Logic.TutorialSM.Enum.Main.Inactive)
            {
                TutorialSM.SetIntTriggerParameter(Logic.TutorialSM.Parameters.MainDeluxe, MainDeluxe.None);
                return;
            }
            if (parameter != Logic.TutorialSM.Parameters.MainDeluxe)
            {
                return;
            }
            if (StepController != null)
            {
                StepController.EndStep();
                StepController = null;
            }
            var step = TutorialStepTransitions.FindStep(value);
            if (step != null)
            {
                var stepObject = new GameObject(step.Controller.Name);
                stepObject.transform.SetParent(Manager<Main>.Instance.transform, false);
                StepController = (TutorialStepController)stepObject.AddComponent(step.Controller);
                StepController.Step = step;
            }
        }
    }
}
