/*
 * Entering does the bookkeeping before any UI work. The life is taken, the level is recorded as
 * not completed with its score and stars, and the saved level in play is cleared. Replay passes
 * the same game data to the NextLevel trigger. With no lives left, the life dialog gets the
 * current lives, the purchase options and this state's type.
 */
using System;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The level is lost: a life goes, the failure is kept, and the post-game shows the goals not
    /// met. Replay plays the level again while there are lives, else offers lives; close returns to
    /// the map.
    /// </summary>
    public class GameLostSceneStateController
        : CommonGameSceneStateController<PrePostSceneStateUiController, SceneStatePersistentData>
    {
        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            var main = Manager<Main>.Instance;
            main.MainGameLogic.TakeLife();
            main.LevelManager.CompleteLevel(GameManager.GameData, GameManager.ScoreManager.Score, GameManager.ScoreManager.Stars, false);
            main.UserStateRestoreHelper.ClearLevelInPlay();
            // The UI is filled and given its enter sequence before the base enter. The goals and
            // the lost setup come after it.
            UiController.Refresh(DialogData(GameManager.ScoreManager.Stars, GameManager.ScoreManager.Score));
            UiController.SetNormalEnterSequence();
            base.OnStateEnter(previousStateType, userData);
            UiController.UpdateGoals(true);
            UiController.DoGameLostSetup();
        }

        public override bool OnMessageEvent(MessageEvent msgEvent)
        {
            var mainGameLogic = Manager<Main>.Instance.MainGameLogic;
            switch (msgEvent.EventId)
            {
                case GameEvents.Replay:
                    // HasLives is checked after the life taken on entry, so losing the last life
                    // leads straight to the life offer.
                    if (mainGameLogic.HasLives)
                    {
                        Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)GameSceneStateMachine.Game, (int)GameStateTriggers.NextLevel, GameManager.GameData);
                    }
                    else
                    {
                        Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)MenuSceneStateMachine.Menu, (int)GameDialogsStateTriggers.Life,
                            new LifePurchaseDialogStateData(mainGameLogic.Lives, true, mainGameLogic.LifePurchaseOptions, GetType()));
                    }
                    return true;
                case (int)MsgEventMessages.EVENT_ON_BACK:
                case EventId.MsgCloseDialog:
                    // Unlike the base transition handler, no further life is taken here, and
                    // ReturnToMap clears the level in play once more.
                    ReturnToMap(new LevelTreeSceneStateControllerData { PreviousGameData = GameManager.GameData, CurrentLevelPlayed = true });
                    return true;
            }
            return base.OnMessageEvent(msgEvent);
        }
    }
}
