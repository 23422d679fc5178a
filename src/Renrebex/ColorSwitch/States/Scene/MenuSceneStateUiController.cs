using Renrebex.ColorSwitch.UI.Controller.Currency;
using Renrebex.ColorSwitch.UI.Controller.Energy;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Scene {
    /// <summary>
    /// The title screen: the player's lives and coins, play and settings.
    /// </summary>
    public class MenuSceneStateUiController : StateControllerUiBehaviour {
        [SerializeField]
        private EnergyTextController Lives;
        [SerializeField]
        private CurrencyDisplayController Coins;
        [SerializeField]
        private GameObject PlayButton;
        [SerializeField]
        private GameObject SettingsButton;
    }
}
