using Renrebex.UI;
using UnityEngine;

namespace Renrebex.ColorSwitch
{
    /// <summary>
    /// A tutorial step's popup: the text of its key.
    /// </summary>
    public class TutorialPopupController : MonoBehaviour
    {
        [SerializeField]
        private Localizer PopupText;

        public void ShowPopup(string key)
        {
            gameObject.SetActive(true);
            PopupText.Localize(key);
        }

        public void HidePopup(bool instant)
        {
            gameObject.SetActive(false);
        }
    }
}
