/*
 * A shortcut to whether the scene state manager has any dialog open.
 */
using Renrebex.Logic;

namespace Renrebex.ColorSwitch.Utils {
    public static class SceneStateUtils {
        public static bool IsAnyDialogOpen => Manager<SceneStateManager>.Instance.IsAnyDialogOpen;
    }
}
