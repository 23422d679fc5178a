using System;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic
{
    /// <summary>
    /// What stands in one cell of one layer, as a level describes it: its type, colour, cell, pins
    /// (each pin keeps the block in place and takes one hit) and power (layers that each take one hit,
    /// as for boxes, undertiles and shifters).
    /// </summary>
    [Serializable]
    public class BlockData
    {
        [SerializeField]
        protected BlockType blockType;

        [SerializeField]
        protected PositionIndex index;

        [SerializeField]
        protected int pin;

        [SerializeField]
        protected int power;

        [SerializeField]
        protected ColorType colorType = ColorType.None;

        protected BlockData()
        {
        }

        public BlockData(BlockType blockType, PositionIndex index, int pin, int power, ColorType colorType)
        {
            this.blockType = blockType;
            this.index = index;
            this.pin = pin;
            this.power = power;
            this.colorType = colorType;
        }

        public BlockType BlockType => blockType;

        public PositionIndex Index => index;

        public int Pin => pin;

        public int Power => power;

        public ColorType ColorType => colorType;

        public bool HasPower => power > 0;

        public bool IsPinned => pin > 0;

        /// <summary>
        /// Coloured pieces: plain blocks and the line and star pieces.
        /// </summary>
        public bool IsColor => blockType == BlockType.Color || blockType == BlockType.LineHorizontal
                               || blockType == BlockType.LineVertical || blockType == BlockType.Star;

        /// <summary>
        /// Rainbow goes with every colour.
        /// </summary>
        public bool IsSameColor(ColorType other)
        {
            return colorType == other || colorType == ColorType.Rainbow || other == ColorType.Rainbow;
        }

        public string AsciiArt()
        {
            return AsciiArt(blockType, pin, power, colorType);
        }

        /// <summary>
        /// Three characters: "[R]" for a red block, "(R)" for a pinned one, "[3]" for power 3,
        /// "<R>", "^R^" and "*R*" for line and star pieces; blocks without a colour show the
        /// lower-case initial of their type.
        /// </summary>
        public static string AsciiArt(BlockType blockType, int pin, int power, ColorType colorType)
        {
            var c = colorType == ColorType.None || colorType == ColorType.Random
                ? char.ToLowerInvariant(blockType.ToString()[0])
                : colorType.ToString()[0];
            if (power > 0)
            {
                return $"[{power}]";
            }
            switch (blockType)
            {
                case BlockType.LineHorizontal: return $"<{c}>";
                case BlockType.LineVertical: return $"^{c}^";
                case BlockType.Star: return $"*{c}*";
                case BlockType.Empty: return "[ ]";
            }
            return pin > 0 ? $"({c})" : $"[{c}]";
        }

        public override string ToString()
        {
            return $"[{blockType} {colorType} {index} pin={pin} power={power}]";
        }
    }
}
