using System;

namespace Renrebex.ColorSwitch.GameLogic
{
    /// <summary>
    /// Board settings: the idle time before a hint shows, and how often the hint line repeats.
    /// </summary>
    [Serializable]
    public class SquareBoardConfigs
    {
        public float HintDelay = 5f;
        public int HintLineRepeat = 2;
    }
}
