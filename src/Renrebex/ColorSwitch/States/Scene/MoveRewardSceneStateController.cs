namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The level is won: the moves left turn into bonus pieces.
    /// </summary>
    public class MoveRewardSceneStateController
        : CommonGameSceneStateController<NoGameSceneStateUiController, Logic.SceneStatePersistentData>
    {
    }
}
