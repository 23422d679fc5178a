using Renrebex.Util;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// The data protection notice: OK accepts it, and the answer is kept.
    /// </summary>
    public class GdprDialogStateController : MessageDialogStateController
    {
        public const string AcceptedPrefKey = "Gdpr.Accepted";

        protected override string MessageKey(object userData)
        {
            return "gdpr.message";
        }

        protected override void OnConfirm()
        {
            UserPrefs.SetInt(AcceptedPrefKey, 1);
            UserPrefs.SaveDelayed();
        }
    }
}
