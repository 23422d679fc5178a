/*
 * Loads a picture by address through WebImageManager and reports the result to one of two
 * callbacks; the caller then puts a texture into the serialized RawImage.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.UI {
    /// <summary>
    /// Shows a picture loaded by its address (a friend's avatar) in its image.
    /// </summary>
    public class CommonImageLoader : MonoBehaviour {
        /// <summary>
        /// Set in the inspector; SetTextureFromCachedImage and GetImage use it as is.
        /// </summary>
        [SerializeField]
        private RawImage Image;

        /// <summary>
        /// Runs synchronously, so a callback has run before Load returns; on failure the
        /// CachedImage still arrives, with a null Texture.
        /// </summary>
        public void Load(string url, Action<CachedImage> onLoaded, Action<CachedImage, CachedImage.DownloadStatus> onFailed) {
            var cachedImage = new CachedImage { Texture = WebImageManager.Load(url) };
            if (cachedImage.Texture != null) {
                onLoaded(cachedImage);
            } else {
                onFailed(cachedImage, CachedImage.DownloadStatus.Failed);
            }
        }

        public void SetTextureFromCachedImage(Texture texture) {
            Image.texture = texture;
        }

        public RawImage GetImage() {
            return Image;
        }
    }
}
