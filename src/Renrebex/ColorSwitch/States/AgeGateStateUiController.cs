using UnityEngine;

namespace Renrebex.ColorSwitch.States
{
    /// <summary>
    /// The age gate's UI: its buttons' animators start once its enter sequence lets them.
    /// </summary>
    public class AgeGateStateUiController : StateSequencerUiBehaviour
    {
        public void EnableButtonAnimators()
        {
            foreach (var animator in GetComponentsInChildren<Animator>(true))
            {
                animator.enabled = true;
            }
        }
    }
}
