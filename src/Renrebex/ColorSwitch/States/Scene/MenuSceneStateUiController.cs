using UnityEngine;

namespace Renrebex.ColorSwitch.States.Scene {
    /// <summary>
    /// The title screen: play and settings.
    /// </summary>
    public class MenuSceneStateUiController : StateControllerUiBehaviour {
        [SerializeField]
        private GameObject PlayButton;
        [SerializeField]
        private GameObject SettingsButton;
    }
}
