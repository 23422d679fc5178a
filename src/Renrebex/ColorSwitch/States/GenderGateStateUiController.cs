using UnityEngine;

namespace Renrebex.ColorSwitch.States {
    /// <summary>
    /// The gender question: male, female, and a close button.
    /// </summary>
    public class GenderGateStateUiController : StateControllerUiBehaviour {
        [SerializeField]
        private GameObject MaleButton;
        [SerializeField]
        private GameObject FemaleButton;
        [SerializeField]
        private GameObject CloseButton;
    }
}
