/*
 * An OK-or-cancel message dialog whose OK sends a Facebook friend invitation with the localized
 * request text.
 */
using Renrebex.Logic;
using Renrebex.UI;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// Friends invited to play: OK sends them the invitation.
    /// </summary>
    public class InviteFriendsDialogStateController : MessageDialogStateController
    {
        /// <summary>
        /// Turns on the cancel button the base dialog hides by default.
        /// </summary>
        protected override bool CanCancel
        {
            get { return true; }
        }

        protected override string MessageKey(object userData)
        {
            return "invite.message";
        }

        protected override void OnConfirm()
        {
            Manager<Main>.Instance.FacebookHelper.InviteFriends(L10n.GetText("invite.request"));
        }
    }
}
