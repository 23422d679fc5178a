namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// A notice, such as no connection or a purchase that did not go through.
    /// </summary>
    public class NotificationDialogStateController : MessageDialogStateController
    {
        protected override string MessageKey(object userData)
        {
            return "notification." + ((NotificationDialogStateData)userData).Type;
        }
    }
}
