using System;
using Renrebex.Logic;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// The menu over the map: its settings button (-129878317) opens the settings, how to play its
    /// pages; close goes back to the map. The game wall's button is the map's to answer.
    /// </summary>
    public class MenuDialogStateController : StateControllerBehaviour<MenuDialogStateUiController, SceneStatePersistentData>
    {
        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            base.OnStateEnter(previousStateType, userData);
            UiController.SetUi(Manager<Main>.Instance.PublisherHelper.CheckGameWallConditions());
        }

        public override bool OnMessageEvent(MessageEvent msgEvent)
        {
            switch (msgEvent.EventId)
            {
                case -129878317:
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)GameSceneStateMachine.Game, (int)GameStateTriggers.OpenSettings);
                    return true;
                case GameEvents.HowToPlay:
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.Dialog, SceneSM.Enum.Dialog.HowToPlay);
                    return true;
                case EventId.MsgCloseDialog:
                    Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)MenuSceneStateMachine.Menu, (int)MenuStateTriggers.SwitchBack);
                    return true;
            }
            return base.OnMessageEvent(msgEvent);
        }
    }
}
