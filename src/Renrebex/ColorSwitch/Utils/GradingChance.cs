using System;

namespace Renrebex.ColorSwitch.Utils
{
    /// <summary>
    /// Weights for picking a colour by its grade: Chance[0] for the best graded colour, Chance[1]
    /// for the next, and so on.
    /// </summary>
    [Serializable]
    public class GradingChance
    {
        public float[] Chance = new float[0];
    }
}
