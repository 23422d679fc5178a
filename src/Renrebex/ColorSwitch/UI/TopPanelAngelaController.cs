using UnityEngine;

namespace Renrebex.ColorSwitch.UI
{
    /// <summary>
    /// Angela on the top panel: hidden while a dialog covers her.
    /// </summary>
    public class TopPanelAngelaController : MonoBehaviour
    {
        [SerializeField]
        private GameObject Angela;

        public void Show()
        {
            Angela.SetActive(true);
        }

        public void Hide()
        {
            Angela.SetActive(false);
        }
    }
}
