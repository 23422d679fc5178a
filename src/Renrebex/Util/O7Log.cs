using System;
using UnityEngine;

namespace Renrebex.Util {
    /// <summary>
    /// The game's log, each line tagged with where it comes from.
    /// </summary>
    public static class O7Log {
        public static void ErrorT(string tag, Exception e, string message) {
            Debug.LogError(tag + ": " + message + ": " + e.Message);
        }
    }
}
