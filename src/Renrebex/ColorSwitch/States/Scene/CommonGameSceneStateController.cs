using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.GameLogic.Utils;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.ColorSwitch.UI;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// A state of a level in play: the back key asks whether to leave the level, telling whether a
    /// move was made. Leaving after a move costs a life; the level is no longer the one in play.
    /// </summary>
    public class CommonGameSceneStateController<TUi, TData> : CommonSceneStateController<TUi, TData>
        where TUi : StateControllerUiBehaviour
        where TData : SceneStatePersistentData
    {
        protected GameManager GameManager
        {
            get { return GameManager.Instance; }
        }

        public override bool OnMessageEvent(MessageEvent msgEvent)
        {
            if (msgEvent.EventId == (int)MsgEventMessages.EVENT_ON_BACK)
            {
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)SceneStateMachineTriggerTypes.ShowDialogs,
                    (int)DialogsStateMachine.States.ExitAppDialog,
                    new LevelTreeSceneStateControllerData { MoveMade = GameManager.MoveMade, PreviousGameData = GameManager.GameData });
                return true;
            }
            if (msgEvent.EventId == EventId.MsgStartTransitionToLevelTreeSceneState)
            {
                var levelTreeData = (LevelTreeSceneStateControllerData)msgEvent.ObjectData1;
                if (levelTreeData.MoveMade)
                {
                    Manager<Main>.Instance.MainGameLogic.TakeLife();
                }
                ReturnToMap(levelTreeData);
                return true;
            }
            return base.OnMessageEvent(msgEvent);
        }

        protected void ReturnToMap(LevelTreeSceneStateControllerData levelTreeData)
        {
            Manager<Main>.Instance.UserStateRestoreHelper.ClearLevelInPlay();
            Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.Scene, SceneSM.Enum.Scene.LevelTree, levelTreeData);
        }

        /// <summary>
        /// What the pre-game and post-game show of the level in play, with the stars and score.
        /// </summary>
        protected GameDialogSceneStateData DialogData(int stars, int score)
        {
            var goalManager = GameManager.BoardLogic.GoalManager;
            var goals = GameManager.GameData.LevelData.Goals;
            var data = new GameDialogSceneStateData
            {
                DisplayLevel = GameManager.GameData.DisplayLevel,
                UnlockedLevel = Manager<Main>.Instance.LevelManager.GetDisplayCurrentLevel(),
                Stars = stars,
                Score = score,
                BoosterData = Manager<Main>.Instance.BoosterManager.Boosters
            };
            if (goals.Count > 0)
            {
                data.Goal1Stats = new Pair<GoalType, int>(goals[0].Type, goalManager.GoalAchivedConditionValue(goals[0].Type));
                data.IsGoal1Achieved = goalManager.IsGoalAchieved(goals[0].Type) ? GoalStatus.Achieved : GoalStatus.Failed;
            }
            if (goals.Count > 1)
            {
                data.Goal2Stats = new Pair<GoalType, int>(goals[1].Type, goalManager.GoalAchivedConditionValue(goals[1].Type));
                data.IsGoal2Achieved = goalManager.IsGoalAchieved(goals[1].Type) ? GoalStatus.Achieved : GoalStatus.Failed;
            }
            return data;
        }

        /// <summary>
        /// The debug tab of a development build shows while a level is played.
        /// </summary>
        protected void ChangeDBGTab(bool show)
        {
            if (GameManager.DebugUIController != null)
            {
                GameManager.DebugUIController.gameObject.SetActive(show);
            }
        }
    }
}
