using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.UI {
    /// <summary>
    /// Puts the text of a key, with its values, into the text beside it.
    /// </summary>
    public class Localizer : MonoBehaviour {
        public Text GetText() {
            var text = GetComponent<Text>();
            return text != null ? text : gameObject.AddComponent<Text>();
        }

        public void Localize(string key) {
            GetText().text = L10n.GetText(key);
        }

        /// <summary>
        /// The key's text with the values in its places ({0}, {1} ...).
        /// </summary>
        public void Localize(string key, params object[] args) {
            GetText().text = string.Format(L10n.GetText(key), args);
        }
    }
}
