using System;

namespace Renrebex.Util {
    /// <summary>
    /// How the game was built: a development build (GAME_DEVEL=1) shows the debug tools.
    /// </summary>
    public static class BuildConfig {
        public static bool IsDevel {
            get { return Environment.GetEnvironmentVariable("GAME_DEVEL") == "1"; }
        }
    }
}
