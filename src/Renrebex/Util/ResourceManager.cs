using UnityEngine;

namespace Renrebex.Util {
    /// <summary>
    /// Loads what ships in Resources, by file name.
    /// </summary>
    public static class ResourceManager {
        public static Object Load(string fileName) {
            return Resources.Load(fileName);
        }
    }
}
