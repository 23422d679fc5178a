namespace Renrebex.ColorSwitch.States.Scene
{
    /// <summary>
    /// The celebration of a won level while its bonus pieces burst.
    /// </summary>
    public class BeautifulSceneStateUiController : MoveRewardSceneStateUiController
    {
    }
}
