using System.Collections.Generic;

namespace Renrebex.ColorSwitch.GameLogic.Utils
{
    public static class ListExtensions
    {
        /// <summary>
        /// Puts the list in a random order drawn from GamePlayRandom.
        /// </summary>
        public static void Shuffle<T>(this List<T> list)
        {
            for (var i = list.Count - 1; i > 0; i--)
            {
                var j = GamePlayRandom.Next(i);
                var item = list[i];
                list[i] = list[j];
                list[j] = item;
            }
        }
    }
}
