using System;

namespace Renrebex.ColorSwitch.GameLogic
{
    /// <summary>
    /// The random numbers of play, from one seed, so that a seeded game plays the same way again.
    /// Upper bounds are inclusive.
    /// </summary>
    public static class GamePlayRandom
    {
        private static Random Random = new Random();

        public static void SetSeed(int seed)
        {
            Random = new Random(seed);
        }

        /// <summary>
        /// From 0 to max, both included.
        /// </summary>
        public static int Next(int max)
        {
            return Next(0, max);
        }

        /// <summary>
        /// From min to max, both included.
        /// </summary>
        public static int Next(int min, int max)
        {
            return max <= min ? min : Random.Next(min, max + 1);
        }

        public static bool NextBool()
        {
            return Random.Next(2) == 0;
        }

        /// <summary>
        /// From 0 up to max.
        /// </summary>
        public static float NextFloat(float max)
        {
            return (float)Random.NextDouble() * max;
        }
    }
}
