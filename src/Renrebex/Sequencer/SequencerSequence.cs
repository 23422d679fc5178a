using UnityEngine;

namespace Renrebex.Sequencer {
    /// <summary>
    /// A sequence of the sequencer, played from its start or on, at once or over time, or stopped.
    /// Its tracks are scene content, which is not written: played, it has nothing to animate.
    /// </summary>
    public class SequencerSequence : MonoBehaviour {
        public void Play(bool fromBeginning, bool instant) {
        }

        public void Stop() {
        }
    }
}
