using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.UI {
    /// <summary>
    /// An image drawn from the UI atlas: its sprite is picked by name, or given, with the atlas's
    /// material.
    /// </summary>
    public class AtlasImage : Image {
        public void SetSpriteAndMaterialWithName(string spriteName) {
            SetSpriteAndMaterialWithSprite(new Sprite { name = spriteName });
        }

        public void SetSpriteAndMaterialWithSprite(Sprite atlasSprite) {
            sprite = atlasSprite;
            GetCanvasAtlas();
        }

        /// <summary>
        /// Takes the material of the canvas's atlas.
        /// </summary>
        public void GetCanvasAtlas() {
            material.name = "atlas";
        }
    }
}
