using Renrebex.UI;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// The restore dialog: the level left in play, and Angela asking.
    /// </summary>
    public class RestoreStateDialogStateUiController : StateSequencerUiBehaviour
    {
        [SerializeField]
        private Localizer LevelText;

        [SerializeField]
        private GameObject RestoreAngela;

        public void SetLevel(int displayLevel)
        {
            LevelText.Localize("level", displayLevel);
        }

        public void ShowRestoreAngela(bool show)
        {
            RestoreAngela.SetActive(show);
        }
    }
}
