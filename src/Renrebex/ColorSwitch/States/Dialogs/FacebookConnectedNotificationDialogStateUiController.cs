namespace Renrebex.ColorSwitch.States.Dialogs {
    public class FacebookConnectedNotificationDialogStateUiController : StateSequencerUiBehaviour {
    }
}
