/*
 * Holds the tunable numbers behind color grading as a Unity ScriptableObject asset. It groups
 * per-tier chance tables, a debug tint for each color, and the scores that block types, goal
 * objects, pins and button rows add to a cell. ColorGradingManager reads these fields directly,
 * and through GetValue and GetDBGColor, while it scores board cells and picks colors.
 */
using Renrebex.ColorSwitch.Utils;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic.Board {

    public class ColorGrades : ScriptableObject {

        /// <summary>
        /// When true, ColorGradingManager prints each color's grade grid after every regrade.
        /// </summary>
        [Header("General")]
        [SerializeField]
        public bool Logging = false;

        /// <summary>
        /// Weight tables for GetGradeColorType. Best, Better and Good are paired index by index
        /// with colors ranked from the highest grade down. Bad, Worse and TheWorst are paired from
        /// their last entry with colors ranked from the lowest grade up.
        /// </summary>
        [SerializeField]
        [Header("Grading chance")]
        public GradingChance Best;
        [SerializeField]
        public GradingChance Better;
        [SerializeField]
        public GradingChance Good;
        [SerializeField]
        public GradingChance Bad;
        [SerializeField]
        public GradingChance Worse;
        [SerializeField]
        public GradingChance TheWorst;

        [Header("BDGColors")]
        [SerializeField]
        public Color Red;
        [SerializeField]
        public Color Green;
        [SerializeField]
        public Color Blue;
        [SerializeField]
        public Color Yellow;
        [SerializeField]
        public Color Violet;
        [SerializeField]
        public Color Pink;
        [SerializeField]
        public Color Orange;

        [Header("Block Values")]
        [SerializeField]
        public int Block = 1;
        [SerializeField]
        public int VerticalHorizontalLine = 10;
        [SerializeField]
        public int Star = 10;
        [SerializeField]
        public int Undertile = 10;
        /// <summary>
        /// Multiplied by a block's pin count wherever a pinned block is scored.
        /// </summary>
        [SerializeField]
        public int Pin = 3;

        [Header("Near Block Values")]
        [SerializeField]
        public int Ink = 10;
        [SerializeField]
        public int Box = 10;
        [SerializeField]
        public int Shifter = 10;
        [SerializeField]
        public int Constructor = 10;
        [SerializeField]
        public int Rocket = 10;
        [SerializeField]
        public int BoxOfRockets = 3;

        [SerializeField]
        [Header("Button Goal Values")]
        public int ButtonBottomLines = 2;
        [SerializeField]
        public int ButtonBottomLinesValue = 5;
        [SerializeField]
        public int UnderButtonValue = 10;


        /// <summary>
        /// Maps a block type to its score. Both line types share one value, and any type not listed
        /// here, such as Button or Empty, scores 0.
        /// </summary>
        public int GetValue(BlockType type) {
            switch (type) {
                case BlockType.Color:          return Block;

                case BlockType.LineHorizontal:
                case BlockType.LineVertical:   return VerticalHorizontalLine;
                case BlockType.Undertile:      return Undertile;
                case BlockType.Star:           return Star;
                case BlockType.Ink:            return Ink;
                case BlockType.Shifter:        return Shifter;
                case BlockType.Constructor:    return Constructor;
                case BlockType.SingleRocket:   return Rocket;
                case BlockType.BoxOfRockets:   return BoxOfRockets;
                default:                       return 0;
            }
        }

        /// <summary>
        /// Debug tint used in the grading string. Color types not listed, such as None or Rainbow,
        /// fall back to white.
        /// </summary>
        public Color GetDBGColor(ColorType color) {
            switch (color) {
                case ColorType.Blue:    return Blue;
                case ColorType.Green:   return Green;
                case ColorType.Orange:  return Orange;
                case ColorType.Pink:    return Pink;
                case ColorType.Red:     return Red;
                case ColorType.Violet:  return Violet;
                case ColorType.Yellow:  return Yellow;

                default:                return Color.white;
            }
        }

    }
}
