/*
 * Maps level block data to the sprites that draw it, and finds the atlas texture and material a
 * sprite belongs to. Values are set as a Unity asset. Block sprites are chosen by switching on
 * block type, with a glow flag picking the glow set. Colored blocks look up a color entry whose
 * glow twin sits at the same index in a parallel array. Sprites that depend on power or pin come
 * from arrays indexed by the value minus one, clamped to the array bounds. Texture and material
 * lookups read the atlas textures until LoadEditorTextures swaps in an editor-supplied array.
 */
using System;
using UnityEngine;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Level.Data;

namespace Renrebex.ColorSwitch.UI
{
	public class BlockTextures : ScriptableObject
	{

        [SerializeField, Header("Custom blocks")]
		private Sprite RandomSprite;
        [SerializeField]
		private Sprite RockSprite;
        [SerializeField]
		private Sprite BoardSprite;
        [SerializeField]
		private Sprite EmptySprite;
        [SerializeField]
        private Sprite RainbowPieceSprite;
        [SerializeField]
        private Sprite RainbowStarSprite;
        [SerializeField]
        private Sprite ButtonSprite;
        [SerializeField]
		private Sprite GlueSprite;
        [SerializeField]
		private Sprite InkSprite;
        [SerializeField]
		private Sprite InkSpreaderSprite;
        [SerializeField]
		private Sprite RocketSprite;
        [SerializeField]
		private Sprite GlassSprite;
        [SerializeField]
		private Sprite ColorRemoverSprite;
        [SerializeField]
		private Sprite DumperSprite;

        /// <summary>
        /// These power arrays hold the sprite for power 1 at index 0. Lookups clamp power minus one
        /// into range, so out-of-range values fall back to the first or last sprite.
        /// </summary>
        [SerializeField, Header("Blocks with power")]
        private Sprite[] UndertileSprites;
        [SerializeField]
        private Sprite[] PinSprites;
        [SerializeField]
        private Sprite[] BoxSprites;
        [SerializeField]
		private Sprite[] ShifterSprites;
        [SerializeField]
		private Sprite[] BoxOfRocketsSprites;

        [SerializeField, Header("Color blocks")]
        private ColorSprites[] ColorSprites;
        [SerializeField]
        private Sprite RandomVerticalLineSprite;
        [SerializeField]
        private Sprite RandomHorizontalLineSprite;
        [SerializeField]
        private Sprite RandomStarSprite;

        [SerializeField, Header("Materials")]
        private Material[] AtlasMaterials;

        [SerializeField, Header("Textures")]
        private Texture[] AtlasTextures;

        [SerializeField, Header("Glow Materials")]
        private Material GlowAtlasMaterial;

        [SerializeField, Header("Glow Textures")]
        private Texture GlowAtlasTexture;

        [SerializeField, Header("Glow Custom blocks")]
        private Sprite RockGlowSprite;
        [SerializeField]
        private Sprite RainbowPieceGlowSprite;
        [SerializeField]
        private Sprite RainbowStarGlowSprite;
        [SerializeField]
        private Sprite ButtonGlowSprite;
        [SerializeField]
        private Sprite InkGlowSprite;
        [SerializeField]
        private Sprite InkSpreaderGlowSprite;
        [SerializeField]
        private Sprite ShifterGlowSprite;
        [SerializeField]
        private Sprite RocketGlowSprite;
        [SerializeField]
        private Sprite ColorRemoverGlowSprite;
        [SerializeField]
        private Sprite BoxOfRocektsGlowSprite;
        [SerializeField]
        private Sprite BoxGlowSprite;

        [SerializeField, Header("Glow Color blocks")]
        private ColorSprites[] ColorGlowSprites;

        [SerializeField, Header("Extra Sprites")]
        private Sprite BoxOfRocketsFrontSprite;
        [SerializeField]
        private Sprite BoxOfRocketsSingleRocketSprite;
        [SerializeField]
        private Sprite ShifterBucketSprite;
        [SerializeField]
        private Sprite ShifterBrokenBucketSprite;
        [SerializeField]
        private Sprite ShifterYellowThingiesSprite;
        [SerializeField]
        private Sprite ShifterGogglesSprite;
        [SerializeField]
        private Sprite GlueCornerSprite;
        [SerializeField]
        private Sprite GlueHalfLeftSprite;
        [SerializeField]
        private Sprite GlueHalfShortLeftSprite;
        [SerializeField]
        private Sprite GlueHalfRightSprite;
        [SerializeField]
        private Sprite GlueHalfShortRightSprite;

        /// <summary>
        /// Stays false until LoadEditorTextures runs, and nothing in this class sets it back.
        /// </summary>
        private bool IsEditor;
        /// <summary>
        /// Starts as two null slots, so AreEditorTexturesLoaded reports false before any load.
        /// </summary>
        private Texture[] EditorTextures = new Texture[2];

        Texture[] Textures
        {
            // Every texture and material lookup reads through this property, so LoadEditorTextures
            // redirects all of them at once.
            get { return IsEditor ? EditorTextures : AtlasTextures;}
        }

        public Sprite GetBlockSprite(EditorBlockData blockData)
        {
            // Forwards the wrapped BlockData and always asks for the non-glow sprite.
            return GetBlockSprite(blockData.BlockData);
        }
        /// <summary>
        /// Returns the sprite for the block's own type and color, or null for types that have none.
        /// Several types ignore the glow flag and return their normal sprite either way.
        /// </summary>
        public Sprite GetBlockSprite(BlockData blockData, bool glow = false)
        {
            switch(blockData.BlockType)
            {
                case BlockType.ColorRemover:
                    if (glow)
                    {
                        return ColorRemoverGlowSprite;
                    } 
                    else
                    {
                        return ColorRemoverSprite;
                    }

                // Constructor and Burst blocks draw nothing from this asset, so callers must
                // handle null.
                case BlockType.Constructor:
                case BlockType.Burst:
                    return null;
                case BlockType.Star:
                    if (glow)
                    {
                        // In the glow path a Rainbow star takes its dedicated glow sprite. Every
                        // other color, Random included, goes through the color lookup.
                        return blockData.ColorType != ColorType.Rainbow ? GetColorSprites(blockData.ColorType, glow).ColorStarSprite : RainbowStarGlowSprite;
                    } else
                    {
                        // Random is tested before Rainbow, so a random-colored star shows the
                        // shared RandomStarSprite instead of any color entry.
                        if (blockData.ColorType == ColorType.Random)
                        {
                            return RandomStarSprite;
                        }
                        else
                        {
                            return blockData.ColorType != ColorType.Rainbow ? GetColorSprites(blockData.ColorType).ColorStarSprite : RainbowStarSprite;
                        }
                    }            
                // Undertile sprites depend only on Power. No glow variant is used here.
                case BlockType.Undertile:
                    return GetUndertileSprite(blockData.Power);
                case BlockType.Color:
                    if (glow)
                    {
                        return blockData.ColorType != ColorType.Rainbow ? GetColorSprites(blockData.ColorType, glow).ColorSprite : RainbowPieceGlowSprite;
                    }
                    else
                    {
                        return blockData.ColorType != ColorType.Rainbow ? GetColorSprites(blockData.ColorType).ColorSprite : RainbowPieceSprite;
                    }
                case BlockType.Rock:
                    return glow ? RockGlowSprite : RockSprite;
                case BlockType.Button:
                    return glow ? ButtonGlowSprite : ButtonSprite;
                // A random-colored line uses one shared sprite whatever the glow flag is. Other
                // colors pass glow on to the color lookup.
                case BlockType.LineHorizontal:
                    if (blockData.ColorType == ColorType.Random)
                    {
                        return RandomHorizontalLineSprite;
                    } 
                    else 
                    { 
                        return GetColorSprites(blockData.ColorType, glow).ColorHorizontalSprite;
                    }
                case BlockType.LineVertical:
                    if (blockData.ColorType == ColorType.Random)
                    {
                        return RandomVerticalLineSprite;
                    } 
                    else
                    {
                        return GetColorSprites(blockData.ColorType, glow).ColorVerticalSprite;
                    }
                // Fire blocks are drawn with GlueSprite. Like Board, Random, Empty, Glass and
                // TrashDumper, they return the same sprite with or without glow.
                case BlockType.Fire:
                    return GlueSprite;
                case BlockType.Board:
                    return BoardSprite;
                case BlockType.Random:
                    return RandomSprite;
                case BlockType.Empty:
                    return EmptySprite;
                case BlockType.Ink:
                    return glow ? InkGlowSprite : InkSprite;
                case BlockType.InkSpreader:
                    return glow ? InkSpreaderGlowSprite : InkSpreaderSprite;
                case BlockType.Shifter:
                    // Power 1 maps to index 0. With two shifter sprites, power 3 gives Clamp(2, 0,
                    // 1) = 1, the last sprite.
                    return glow ? ShifterGlowSprite : ShifterSprites[Mathf.Clamp(blockData.Power - 1, 0, ShifterSprites.Length - 1)];
                case BlockType.SingleRocket:
                    return glow ? RocketGlowSprite : RocketSprite;
                case BlockType.BoxOfRockets:
                    return glow ? BoxOfRocektsGlowSprite : GetBoxOfRocketsSprite(blockData.Power);
                case BlockType.Glass:
                    return GlassSprite;
                case BlockType.TrashDumper:
                    return DumperSprite;
                // A block with no type is drawn from its Pin or Power. Pin wins when both are
                // positive, and a box sprite found here is always the non-glow one. With both at
                // zero the result is null.
                case BlockType.NONE:
                    if (blockData.Pin > 0) {
                        return GetPinSprite(blockData.Pin);
                    }
                    if (blockData.Power > 0) {
                        return GetBoxSprite(blockData.Power);
                    }
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the part sprites layered over some blocks. Only BoxOfRocketsFront has a glow
        /// form, and it shares the box-of-rockets glow sprite. Every other part throws
        /// NotImplementedException when glow is asked.
        /// </summary>
        public Sprite GetBlockSprite(ExtraSpriteType extraSpriteType, bool glow = false)
        {
            switch (extraSpriteType)
            {
                case ExtraSpriteType.BoxOfRocketsFront:
                    return glow? BoxOfRocektsGlowSprite : BoxOfRocketsFrontSprite;
                case ExtraSpriteType.BoxOfRocketsSingleRocket:
                    if (glow) throw new System.NotImplementedException("Glow sprite for BoxOfRocketsSingleRocket not yet supported in atlas!");
                    return BoxOfRocketsSingleRocketSprite;
                case ExtraSpriteType.ShifterBrokenBucket:
                    if (glow) throw new System.NotImplementedException("Glow sprite for ShifterBrokenBucket extra not yet supported in atlas!");
                    return ShifterBrokenBucketSprite;
                case ExtraSpriteType.ShifterBucket:
                    if (glow) throw new System.NotImplementedException("Glow sprite for ShifterBucket extra not yet supported in atlas!");
                    return ShifterBucketSprite;
                case ExtraSpriteType.ShifterYellowThingies:
                    if (glow) throw new System.NotImplementedException("Glow sprite for ShifterYellowThingies extra not yet supported in atlas!");
                    return ShifterYellowThingiesSprite;
                case ExtraSpriteType.ShifterGoggles:
                    if (glow) throw new System.NotImplementedException("Glow sprite for ShifterGoggles extra not yet supported in atlas!");
                    return ShifterGogglesSprite;
                case ExtraSpriteType.ShifterMain:
                    if (glow) throw new System.NotImplementedException("Glow sprite for ShifterMain extra not yet supported in atlas!");
                    // The main shifter part is the power-1 shifter sprite, the same one
                    // GetBlockSprite returns for a shifter of power 1 or less.
                    return ShifterSprites[0];
                case ExtraSpriteType.GlueCorner:
                    if (glow) throw new System.NotImplementedException("Glow sprite for GlueCorner extra not yet supported in atlas!");
                    return GlueCornerSprite;
                case ExtraSpriteType.GlueHalfLeft:
                    if (glow) throw new System.NotImplementedException("Glow sprite for GlueHalfLeft extra not yet supported in atlas!");
                    return GlueHalfLeftSprite;
                case ExtraSpriteType.GlueHalfShortLeft:
                    if (glow) throw new System.NotImplementedException("Glow sprite for GlueHalfShortLeft extra not yet supported in atlas!");
                    return GlueHalfShortLeftSprite;
                case ExtraSpriteType.GlueHalfRight:
                    if (glow) throw new System.NotImplementedException("Glow sprite for GlueHalfRight extra not yet supported in atlas!");
                    return GlueHalfRightSprite;
                case ExtraSpriteType.GlueHalfShortRight:
                    if (glow) throw new System.NotImplementedException("Glow sprite for GlueHalfShortRight extra not yet supported in atlas!");
                    return GlueHalfShortRightSprite;
            }

            // Reached only by enum values with no case above.
            throw new ArgumentException(string.Format("ExtraSpriteType {0} not defined!", extraSpriteType));
        }  

        public Sprite GetPinSprite(int pin)
        {
            // Pin 0 gives Clamp(-1, 0, n) = 0, the first sprite. Pin 5 with three sprites gives
            // index 2, the last sprite.
            return PinSprites[Mathf.Clamp(pin - 1, 0, PinSprites.Length - 1)];
        }

        public Sprite GetBoxSprite(int power, bool glow = false)
        {
            // Asking for glow returns the single box glow sprite, whatever the power.
            return glow ? BoxGlowSprite : BoxSprites[Mathf.Clamp(power - 1, 0, BoxSprites.Length - 1)];
        }

        public Sprite GetBoxOfRocketsSprite(int power)
        {
            return BoxOfRocketsSprites[Mathf.Clamp(power - 1, 0, BoxOfRocketsSprites.Length - 1)];
        }

        public Sprite GetUndertileSprite(int power)
        {
            return UndertileSprites[Mathf.Clamp(power - 1, 0, UndertileSprites.Length - 1)];
        }

        public Sprite GetColorSprite(EditorBlockData blockData, ColorType colorType, bool glow = false)
        {
            return GetColorSprite(blockData.BlockData, colorType, glow);
        }
        /// <summary>
        /// Draws the block's shape in colorType instead of its own color. A Rainbow block ignores
        /// colorType and gets its normal sprite. Types with no color variants fall back to
        /// GetBlockSprite with the block's own data.
        /// </summary>
        public Sprite GetColorSprite(BlockData blockData, ColorType colorType, bool glow = false)
        {
            if (blockData.ColorType == ColorType.Rainbow)
            {
                return GetBlockSprite(blockData, glow);
            }

            // GetColorSprites returns null when colorType has no entry in ColorSprites.
            ColorSprites colorSprites = GetColorSprites(colorType, glow);
            switch (blockData.BlockType)
            {
                case BlockType.Color:
                    return colorSprites.ColorSprite;
                case BlockType.LineHorizontal:
                    return colorSprites.ColorHorizontalSprite;
                case BlockType.LineVertical:
                    return colorSprites.ColorVerticalSprite;
                case BlockType.Star:
                    return colorSprites.ColorStarSprite;
                default:
                    return GetBlockSprite(blockData, glow);
            }
        }

        /// <summary>
        /// Linear search, so the first entry with a matching ColorType wins if the same color
        /// appears twice. Returns null when no entry matches.
        /// </summary>
        public ColorSprites GetColorSprites(ColorType colorType, bool glow = false)
        {
            for (int i = 0; i < ColorSprites.Length; i++)
            {
                if (ColorSprites[i].ColorType == colorType)
                {
                    if (glow)
                    {
                        return ColorGlowSprites[i];
                    }
                    return ColorSprites[i];
                }
            }
            return null;
        }

        public Sprite GetRandomSprite()
        {
            return RandomSprite;
        }

        /// <summary>
        /// Finds the active texture whose name matches the sprite's texture name up to the first
        /// underscore. For example, "A_1" matches "A_2" because both prefixes are "A". Null slots
        /// are skipped. With glow, the glow atlas is returned without reading the sprite.
        /// </summary>
        public Texture GetSpriteTexture(Sprite sprite, bool glow = false)
        {
            if (glow) return GlowAtlasTexture;

            for (int i = 0; i < Textures.Length; i++)
            {
                if (Textures[i] == null) continue;
                if (sprite.texture.name.Split('_')[0] == Textures[i].name.Split('_')[0])
                {
                    return Textures[i];
                }
            }

            // With no match, the sprite's own texture is returned, so this method never returns
            // null because nothing matched.
            return sprite.texture;
        }

        /// <summary>
        /// Uses the same name-prefix match as GetSpriteTexture but returns the material at the
        /// matching index. Unlike GetSpriteTexture, it returns null when nothing matches. A slot is
        /// skipped if either its material or its texture is null.
        /// </summary>
        public Material GetSpriteMaterial(Sprite sprite, bool glow = false)
        {
            if (glow) return GlowAtlasMaterial;

            for (int i = 0; i < Textures.Length; i++)
            {
                if (AtlasMaterials[i] == null) continue;
                if (Textures[i] == null) continue;
                if (sprite.texture.name.Split('_')[0] == Textures[i].name.Split('_')[0])
                {
                    return AtlasMaterials[i];
                }
            }

            return null;
        }

        public void LoadEditorTextures(Texture[] textures)
        {
            // Stores the caller's array itself, not a copy. From here on, Textures and every
            // lookup through it use this array.
            EditorTextures = textures;
            IsEditor = true;
        }

        public bool AreEditorTexturesLoaded()
        {
            // Only the first slot is checked, so the array passed to LoadEditorTextures needs a
            // non-null first element to count as loaded.
            return EditorTextures[0] != null;
        }
	}
}
