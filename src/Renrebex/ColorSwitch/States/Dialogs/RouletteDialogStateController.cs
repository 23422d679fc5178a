using Renrebex.Logic;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// The roulette of free coins: OK spins it, for one of its rewards, which then shows.
    /// </summary>
    public class RouletteDialogStateController : MessageDialogStateController
    {
        protected override bool CanCancel
        {
            get { return true; }
        }

        protected override string MessageKey(object userData)
        {
            return "roulette.spin";
        }

        protected override void OnConfirm()
        {
            Manager<SceneStateManager>.Instance.SetParameterIntTrigger(SceneSM.Parameters.PopUp, SceneSM.Enum.PopUp.RouletteReward,
                Manager<Main>.Instance.VideoRewardManager.SpinRoulette());
        }
    }
}
