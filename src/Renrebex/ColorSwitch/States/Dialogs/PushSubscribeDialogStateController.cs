/*
 * A message dialog offering push notifications: OK subscribes through the push manager, and cancel
 * closes it without subscribing.
 */
using Renrebex.Logic;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// Push notifications offered: OK subscribes.
    /// </summary>
    public class PushSubscribeDialogStateController : MessageDialogStateController
    {
        /// <summary>
        /// Shows the cancel button, which the base dialog hides.
        /// </summary>
        protected override bool CanCancel
        {
            get { return true; }
        }

        protected override string MessageKey(object userData)
        {
            return "push.subscribe";
        }

        protected override void OnConfirm()
        {
            Manager<Main>.Instance.PushManager.Subscribe();
        }
    }
}
