namespace Renrebex.ColorSwitch.States.Dialogs {
    public class RestoreStateDialogStateController {
    }
}
