using Renrebex.ColorSwitch;
using Renrebex.Promo.News.Manual;
using UnityEngine;

namespace Renrebex.Promo.News.UI {
    /// <summary>
    /// The news button of the map, with a badge until the player has opened the news. It stays hidden
    /// until initialized.
    /// </summary>
    public class ManualNewsButtonController : MonoBehaviour {
        [SerializeField]
        private GameObject Badge;

        private void Awake() {
            gameObject.SetActive(false);
        }

        public void Initialize(ManualNewsInteraction interaction, AppSession appSession) {
            gameObject.SetActive(true);
            Badge.SetActive(!interaction.Opened);
        }
    }
}
