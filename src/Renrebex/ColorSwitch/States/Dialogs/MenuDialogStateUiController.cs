using UnityEngine;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// The menu over the map: settings, how to play, the game wall while it can be shown, and close.
    /// </summary>
    public class MenuDialogStateUiController : StateSequencerUiBehaviour
    {
        [SerializeField]
        private GameObject SettingsButton;

        [SerializeField]
        private GameObject HowToPlayButton;

        [SerializeField]
        private GameObject GamewallButton;

        [SerializeField]
        private GameObject CloseButton;

        public void SetUi(bool canShowGamewall)
        {
            SettingsButton.SetActive(true);
            HowToPlayButton.SetActive(true);
            GamewallButton.SetActive(canShowGamewall);
            CloseButton.SetActive(true);
        }
    }
}
