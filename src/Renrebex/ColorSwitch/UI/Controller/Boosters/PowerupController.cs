/*
 * A booster button whose tap posts the power-up lock event instead of the booster one. SetEnabled
 * sets the interactable flag that the tap checks first.
 */
using Renrebex.Ui;

namespace Renrebex.ColorSwitch.UI.Controller.Boosters
{
    /// <summary>
    /// A power-up's button in play.
    /// </summary>
    public class PowerupController : BoosterController
    {
        protected override int ClickEventId
        {
            get { return (int)MenuBarMessages.EVENT_ON_POWER_UP_LOCK_CLICKED; }
        }

        public void SetEnabled(bool enabled)
        {
            BoosterButton.interactable = enabled;
        }
    }
}
