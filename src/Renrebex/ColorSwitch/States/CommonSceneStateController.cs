using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;

namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// A screen of the game: the back key there asks whether to quit the game, and the game wall's
    /// button opens the wall.
    /// </summary>
    public class CommonSceneStateController<TUi, TData> : StateControllerBehaviour<TUi, TData>
        where TUi : StateControllerUiBehaviour
        where TData : SceneStatePersistentData {
        public override bool OnMessageEvent(MessageEvent msgEvent) {
            if (msgEvent.EventId == (int)MsgEventMessages.EVENT_ON_BACK) {
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger((int)SceneStateMachineTriggerTypes.ShowDialogs,
                    (int)DialogsStateMachine.States.ExitAppDialog);
                return true;
            }
            if (msgEvent.EventId == GameEvents.Gamewall) {
                Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.Dialog, SceneSM.Enum.Dialog.Gamewall);
                return true;
            }
            return base.OnMessageEvent(msgEvent);
        }
    }
}
