using Renrebex.ColorSwitch.GameLogic.Board;
using UnityEngine;

namespace Renrebex.ColorSwitch.GameLogic
{
    /// <summary>
    /// Settings shared by every level: timings, board settings and colour grading. Loaded as an
    /// asset from Resources.
    /// </summary>
    public class CSUniverseData : ScriptableObject
    {
        public const string ResourceName = "CSUniverseData";

        public BlockTimingConfigs BlockTimingConfigs = new BlockTimingConfigs();
        public SquareBoardConfigs SquareBoardConfigs = new SquareBoardConfigs();
        public ColorGrades ColorGrades;
        public ColorGrades GoodChanceColorGrades;
        public int GoodChancePopupMaxLevel;

        public static CSUniverseData Load()
        {
            return Resources.Load<CSUniverseData>(ResourceName);
        }
    }
}
