using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;

namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// A state of a level in play: the back key asks whether to leave the level, telling whether a
    /// move was made.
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
            return base.OnMessageEvent(msgEvent);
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
