namespace Renrebex.UI {
    /// <summary>
    /// The game's progress bar (the level's score).
    /// </summary>
    public class CSProgressBarController : ProgressBarController {
    }
}
