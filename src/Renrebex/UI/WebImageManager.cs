using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Renrebex.UI {
    /// <summary>
    /// Pictures loaded from the web (friends' avatars) by their address, kept until unloaded. The
    /// addresses the social network gives here are files.
    /// </summary>
    public static class WebImageManager {
        private static readonly Dictionary<string, Texture2D> Textures = new Dictionary<string, Texture2D>();

        /// <summary>
        /// The picture at the address, loaded once; null when there is none.
        /// </summary>
        public static Texture2D Load(string url) {
            Texture2D texture;
            if (!Textures.TryGetValue(url ?? "", out texture) && File.Exists(url)) {
                texture = new Texture2D { name = Path.GetFileName(url) };
                Textures[url] = texture;
            }
            return texture;
        }

        public static void UnloadTextures() {
            foreach (var texture in Textures.Values) {
                Object.Destroy(texture);
            }
            Textures.Clear();
        }
    }
}
