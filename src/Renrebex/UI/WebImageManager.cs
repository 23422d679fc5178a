using System.Collections.Generic;
using UnityEngine;

namespace Renrebex.UI {
    /// <summary>
    /// Pictures loaded from the web (friends' avatars) by their address, kept until unloaded.
    /// </summary>
    public static class WebImageManager {
        private static readonly Dictionary<string, Texture2D> Textures = new Dictionary<string, Texture2D>();

        public static void UnloadTextures() {
            foreach (var texture in Textures.Values) {
                Object.Destroy(texture);
            }
            Textures.Clear();
        }
    }
}
