using System;

namespace Renrebex.Util {
    /// <summary>
    /// Random numbers for anything but play itself.
    /// </summary>
    public static class StaticRandom {
        private static readonly Random Random = new Random();

        /// <summary>
        /// From 0 up to max, max left out.
        /// </summary>
        public static int Next(int max) {
            return Random.Next(max);
        }

        public static double NextDouble() {
            return Random.NextDouble();
        }
    }
}
