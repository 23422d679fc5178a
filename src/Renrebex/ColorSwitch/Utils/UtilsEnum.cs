/*
 * Returns the values an enum declares as a typed array, ready for iteration.
 */
using System;

namespace Renrebex.ColorSwitch.Utils
{
    public static class UtilsEnum
    {
        public static T[] GetValues<T>() where T : struct
        {
            return (T[])Enum.GetValues(typeof(T));
        }
    }
}
