namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// A notice to show, and who asked for it.
    /// </summary>
    public class NotificationDialogStateData {
        public enum NotificationDialogType {
            NoInternetConnection,
            NoPurchaseAvailable
        }

        public NotificationDialogStateData(NotificationDialogType type, object sender) {
            Type = type;
            Sender = sender;
        }

        public NotificationDialogType Type { get; private set; }

        public object Sender { get; private set; }
    }
}
