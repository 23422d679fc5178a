using Renrebex.ColorSwitch.UI;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic.Block
{
    /// <summary>
    /// Draws a block, a box or an extra part of a block with its sprite from the block textures
    /// (Resources/BlockTextures), plain or glowing.
    /// </summary>
    public class BlockRenderer : SpriteRenderer
    {
        private static BlockTextures Textures;

        private static BlockTextures BlockTextures
        {
            get { return Textures ?? (Textures = Resources.Load<BlockTextures>("BlockTextures")); }
        }

        public void RenderBlock(BlockData blockData, bool glow = false)
        {
            sprite = BlockTextures.GetBlockSprite(blockData, glow);
        }

        public void RenderBox(int power, bool glow)
        {
            sprite = BlockTextures.GetBoxSprite(power, glow);
        }

        public void RenderExtraSprite(ExtraSpriteType extraSpriteType, bool glow = false)
        {
            sprite = BlockTextures.GetBlockSprite(extraSpriteType, glow);
        }

        public void SetMeshRendererEnabled(bool enabled)
        {
            this.enabled = enabled;
        }
    }
}
