/*
 * The continue-to-play dialog's UI, with nothing beyond its base behaviour.
 */
namespace Renrebex.ColorSwitch.States.Dialogs {
    public class ContinueToPlayDialogStateUiController : StateSequencerUiBehaviour {
    }
}
