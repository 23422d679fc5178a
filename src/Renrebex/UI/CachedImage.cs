using UnityEngine;

namespace Renrebex.UI {
    /// <summary>
    /// A picture asked for by its address: its texture once loaded.
    /// </summary>
    public class CachedImage {
        public enum DownloadStatus {
            Failed
        }

        public Texture Texture { get; set; }
    }
}
