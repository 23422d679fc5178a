using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.UI {
    /// <summary>
    /// Puts the text of a key into the text beside it.
    /// </summary>
    public class Localizer : MonoBehaviour {
        public Text GetText() {
            var text = GetComponent<Text>();
            return text != null ? text : gameObject.AddComponent<Text>();
        }

        public void Localize(string key) {
            GetText().text = L10n.GetText(key);
        }
    }
}
