/*
 * Shows the power bar's progress as text, read again from the panel data every frame, and opens or
 * closes its info popup on request. While the bar is disabled, a toggle can only close the popup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.UI
{
    /// <summary>
    /// The power bar: how far it has filled towards the rainbow piece, and its info popup.
    /// </summary>
    public class PowerBarUiController : MonoBehaviour
    {
        [SerializeField]
        private Text ProgressText;

        [SerializeField]
        private GameObject InfoPopup;

        private BottomPanelData PanelData;
        private bool Enabled = true;

        public bool IsInfoPopupOpen
        {
            get { return InfoPopup.activeSelf; }
        }

        private void Awake()
        {
            InfoPopup.SetActive(false);
        }

        public void SetData(BottomPanelData panelData)
        {
            PanelData = panelData;
        }

        public void SetEnabled(bool enabled)
        {
            Enabled = enabled;
        }

        public void TogglePopup()
        {
            // The popup opens only when it is closed and the bar is enabled. Any toggle while
            // disabled closes it: open and disabled gives false.
            InfoPopup.SetActive(!InfoPopup.activeSelf && Enabled);
        }

        private void Update()
        {
            // Until SetData is called there is no data to show, so the text keeps whatever it
            // already holds.
            if (PanelData == null)
            {
                return;
            }
            // The text is rebuilt each frame; progress 3 of max 10 reads "3/10".
            ProgressText.text = PanelData.PowerBarProgress + "/" + PanelData.PowerBarMaxProgress;
        }
    }
}
