namespace Renrebex.UI {
    /// <summary>
    /// The game's progress bar: a new value shows when its sequence asks for it.
    /// </summary>
    public class CSProgressBarController : ProgressBarController {
        private float TargetValue;

        public override float Value {
            get { return TargetValue; }
            set {
                TargetValue = value;
                SeqUpdateProgress = true;
            }
        }

        /// <summary>
        /// Set, the bar moves to its new value.
        /// </summary>
        public bool SeqUpdateProgress {
            get { return false; }
            set {
                if (value) {
                    base.Value = TargetValue;
                }
            }
        }
    }
}
