/*
 * Asks, after a stop during a level, whether to resume it: OK closes the dialog, fires the restore
 * tutorial trigger and moves the scene to the restore proxy with the saved game data, while cancel
 * or back takes a life, clears the saved level and closes.
 */
using System;
using Renrebex.ColorSwitch.Tutorial;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;
using static Renrebex.Logic.TutorialSM.Enum;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// The game stopped during a level: the level can be played on, or given up, which costs its life.
    /// </summary>
    public class RestoreStateDialogStateController : StateControllerBehaviour<RestoreStateDialogStateUiController, SceneStatePersistentData>
    {
        /// <summary>
        /// Set on entry; OK reads its game data.
        /// </summary>
        private RestoreDialogStateData DialogData;

        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            base.OnStateEnter(previousStateType, userData);
            DialogData = (RestoreDialogStateData)userData;
            UiController.SetLevel(DialogData.GameData.DisplayLevel);
        }

        public override bool OnMessageEvent(MessageEvent msgEvent)
        {
            switch (msgEvent.EventId)
            {
                case EventId.MsgDialogConfirmOk:
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.StateChangeTrigger, DialogStates.NoDialogState);
                    // The tutorial gets the saved game data before the scene trigger hands the
                    // same data to the restore proxy.
                    Manager<TutorialManager>.Instance.OnTutorialTrigger(TutorialTriggerTypeEnum.OnRestore, DialogData.GameData);
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.Scene, SceneSM.Enum.Scene.RestoreProxy, DialogData.GameData);
                    return true;
                case (int)MsgEventMessages.EVENT_ON_BACK:
                case EventId.MsgConfirmDialogCancel:
                    // Giving up takes the life before the saved level is cleared; unlike OK, no
                    // scene change follows.
                    Manager<Main>.Instance.MainGameLogic.TakeLife();
                    Manager<Main>.Instance.UserStateRestoreHelper.ClearLevelInPlay();
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger(DialogParameters.StateChangeTrigger, DialogStates.NoDialogState);
                    return true;
            }
            return base.OnMessageEvent(msgEvent);
        }
    }
}
