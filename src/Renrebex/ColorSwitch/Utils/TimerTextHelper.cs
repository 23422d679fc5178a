using System;

namespace Renrebex.ColorSwitch.Utils {
    /// <summary>
    /// A countdown as a clock: minutes and seconds, with the hours in front when there are any.
    /// </summary>
    public static class TimerTextHelper {
        public static string GetTimeText(TimeSpan time) {
            if (time < TimeSpan.Zero) {
                time = TimeSpan.Zero;
            }
            return time.TotalHours >= 1
                ? string.Format("{0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds)
                : string.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
        }
    }
}
