namespace Renrebex.ColorSwitch.States.Scene {
    public class ResolvingSceneStateController {
    }
}
