using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

namespace Renrebex.UI {
    /// <summary>
    /// The game's texts by key, from the Strings resource. A key without a text gives itself.
    /// </summary>
    public static class L10n {
        private static Dictionary<string, string> Texts;

        public static string GetText(string key) {
            if (Texts == null) {
                Texts = new Dictionary<string, string>();
                var json = JSON.Parse(Resources.Load<TextAsset>("Strings").text) as JSONClass;
                foreach (var textKey in json.Keys) {
                    Texts[textKey] = json[textKey].Value;
                }
            }
            string text;
            return Texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
