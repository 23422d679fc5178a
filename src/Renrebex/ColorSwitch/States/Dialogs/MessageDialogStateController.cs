using System;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// A plain dialog: it shows its message; OK (EventId.MsgDialogConfirmOk) does what the dialog is
    /// for and closes it, cancel or back closes it.
    /// </summary>
    public abstract class MessageDialogStateController : StateControllerBehaviour<MessageDialogStateUiController, SceneStatePersistentData>
    {
        protected abstract string MessageKey(object userData);

        /// <summary>
        /// The values in the message's places.
        /// </summary>
        protected virtual object[] MessageValues
        {
            get { return new object[0]; }
        }

        protected virtual bool CanCancel
        {
            get { return false; }
        }

        protected virtual void OnConfirm()
        {
        }

        protected override void OnStateEnter(Type previousStateType, object userData)
        {
            base.OnStateEnter(previousStateType, userData);
            UiController.SetUi(MessageKey(userData), CanCancel, MessageValues);
        }

        public override bool OnMessageEvent(MessageEvent msgEvent)
        {
            switch (msgEvent.EventId)
            {
                case EventId.MsgDialogConfirmOk:
                    Manager<SceneStateManager>.Instance.CloseLayer(Layer);
                    OnConfirm();
                    return true;
                case EventId.MsgConfirmDialogCancel:
                case EventId.MsgCloseDialog:
                    Manager<SceneStateManager>.Instance.CloseLayer(Layer);
                    return true;
            }
            return base.OnMessageEvent(msgEvent);
        }
    }
}
