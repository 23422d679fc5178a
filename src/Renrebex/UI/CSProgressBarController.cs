namespace Renrebex.UI {
    /// <summary>
    /// The game's progress bar (the level's score); its sequence animates the fill.
    /// </summary>
    public class CSProgressBarController : ProgressBarController {
        public float SeqUpdateProgress {
            get { return Value; }
            set { Value = value; }
        }
    }
}
