/*
 * Records the first launch time once in user prefs, as UTC ticks written as a string, and reads it
 * back on later launches.
 */
using System;
using Renrebex.Util;

namespace Renrebex.ColorSwitch {
    /// <summary>
    /// When the player first started the game.
    /// </summary>
    public class AppSession {
        private const string FirstStartTimePref = "AppSession.FirstStartTime";

        public DateTime FirstStartTime { get; private set; }

        public void Init() {
            var ticks = UserPrefs.GetString(FirstStartTimePref);
            if (ticks == null) {
                FirstStartTime = DateTime.UtcNow;
                UserPrefs.SetString(FirstStartTimePref, FirstStartTime.Ticks.ToString());
                UserPrefs.SaveDelayed();
            } else {
                // Parsing restores the saved UTC instant exactly; FirstStartTime keeps its default
                // value until Init has run.
                FirstStartTime = new DateTime(long.Parse(ticks), DateTimeKind.Utc);
            }
        }
    }
}
