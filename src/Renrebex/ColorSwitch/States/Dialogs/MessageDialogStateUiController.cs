using Renrebex.UI;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// A plain dialog: its message, an OK button, and a cancel button when there is a choice.
    /// </summary>
    public class MessageDialogStateUiController : StateSequencerUiBehaviour
    {
        [SerializeField]
        private Localizer Message;

        [SerializeField]
        private GameObject OkButton;

        [SerializeField]
        private GameObject CancelButton;

        public void SetUi(string messageKey, bool canCancel, params object[] values)
        {
            Message.Localize(messageKey, values);
            OkButton.SetActive(true);
            CancelButton.SetActive(canCancel);
        }
    }
}
