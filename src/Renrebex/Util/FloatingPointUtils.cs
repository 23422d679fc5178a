/*
 * True when a and b differ by at most epsilon.
 */
using System;

namespace Renrebex.Util {
    public static class FloatingPointUtils {
        public static bool AreAlmostEqual(double a, double b, double epsilon = 1e-6) {
            return Math.Abs(a - b) <= epsilon;
        }
    }
}
