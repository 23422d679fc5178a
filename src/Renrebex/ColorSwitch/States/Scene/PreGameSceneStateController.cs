namespace Renrebex.ColorSwitch.States.Scene {
    public class PreGameSceneStateController {
    }
}
