namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// After a spin of the roulette: the coins it gave (the state's user data).
    /// </summary>
    public class RouletteRewardDialogStateController : MessageDialogStateController
    {
        private int Reward;

        protected override object[] MessageValues
        {
            get { return new object[] { Reward }; }
        }

        protected override string MessageKey(object userData)
        {
            Reward = (int)userData;
            return "video.rewarded";
        }
    }
}
