using Renrebex.Common;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// A new version is out: OK opens the store page.
    /// </summary>
    public class UpdateBannerDialogStateController : MessageDialogStateController
    {
        protected override bool CanCancel
        {
            get { return true; }
        }

        protected override string MessageKey(object userData)
        {
            return "update.message";
        }

        protected override void OnConfirm()
        {
            AppPlugin.OpenStorePage();
        }
    }
}
