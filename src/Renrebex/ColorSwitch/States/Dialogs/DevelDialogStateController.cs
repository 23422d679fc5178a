using System;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// The debug menu of a development build: the debug actions of the tutorials, tapped to run.
    /// Close or back closes it.
    /// </summary>
    public class DevelDialogStateController : StateControllerBehaviour<DevelDialogStateUiController, SceneStatePersistentData>
    {
        private static readonly object[] DebugTargets = { new TutorialsC(), new TutorialsDeluxe() };

        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            base.OnStateEnter(previousStateType, userData);
            UiController.SetActions(DebugTargets);
        }

        public override bool OnMessageEvent(MessageEvent msgEvent)
        {
            switch (msgEvent.EventId)
            {
                case EventId.MsgCloseDialog:
                case (int)MsgEventMessages.EVENT_ON_BACK:
                    Manager<SceneStateManager>.Instance.CloseLayer(Layer);
                    return true;
            }
            return base.OnMessageEvent(msgEvent);
        }
    }
}
