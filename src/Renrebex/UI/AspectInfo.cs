using UnityEngine;

namespace Renrebex.UI {
    public enum AspectRatio {
        AspectRatio3_2,
        AspectRatio16_9
    }

    /// <summary>
    /// The screen's shape: as wide as 3:2 or wider, else as tall as 16:9.
    /// </summary>
    public static class AspectInfo {
        public static AspectRatio GetAspectRatio() {
            float ratio = Mathf.Max(Screen.width, Screen.height) / (float)Mathf.Min(Screen.width, Screen.height);
            return ratio <= 1.5f ? AspectRatio.AspectRatio3_2 : AspectRatio.AspectRatio16_9;
        }
    }
}
