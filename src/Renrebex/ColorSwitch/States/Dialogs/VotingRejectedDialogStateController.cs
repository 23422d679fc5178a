namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// A world can be rated once it is finished.
    /// </summary>
    public class VotingRejectedDialogStateController : MessageDialogStateController
    {
        protected override string MessageKey(object userData)
        {
            return "voting.rejected";
        }
    }
}
