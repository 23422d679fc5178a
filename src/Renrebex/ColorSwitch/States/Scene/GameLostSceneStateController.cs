namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The level is lost.
    /// </summary>
    public class GameLostSceneStateController
        : CommonGameSceneStateController<PrePostSceneStateUiController, Logic.SceneStatePersistentData>
    {
    }
}
