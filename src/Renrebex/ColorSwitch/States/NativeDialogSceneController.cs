/*
 * An empty scene state behaviour that adds nothing to SceneStateBehaviour.
 */
namespace Renrebex.ColorSwitch.States {
    public class NativeDialogSceneController : Renrebex.Logic.SceneStateBehaviour {
    }
}
