using System.Collections.Generic;

namespace Renrebex.Util.Collection {
    public static class DictionaryExtensions {
        /// <summary>
        /// The value of the key, or the default when the dictionary or key is missing.
        /// </summary>
        public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key) {
            TValue value;
            return dictionary != null && dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }
    }
}
