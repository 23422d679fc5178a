using SimpleJSON;
using UnityEngine;

namespace Renrebex.Util {
    /// <summary>
    /// The player's saved values, over the engine's preferences.
    /// </summary>
    public static class UserPrefs {
        public static int GetInt(string key, int defaultValue = 0) {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetInt(string key, int value) {
            PlayerPrefs.SetInt(key, value);
        }

        public static string GetString(string key, string defaultValue = null) {
            return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultValue;
        }

        public static void SetString(string key, string value) {
            PlayerPrefs.SetString(key, value);
        }

        /// <summary>
        /// The JSON kept under the key, or null.
        /// </summary>
        public static JSONNode GetJson(string key) {
            var text = GetString(key);
            return string.IsNullOrEmpty(text) ? null : JSON.Parse(text);
        }

        public static void SetJson(string key, JSONNode json) {
            SetString(key, json.ToString());
        }

        public static void Remove(string key) {
            PlayerPrefs.DeleteKey(key);
        }

        /// <summary>
        /// Writes what changed to storage.
        /// </summary>
        public static void SaveDelayed() {
            PlayerPrefs.Save();
        }
    }
}
