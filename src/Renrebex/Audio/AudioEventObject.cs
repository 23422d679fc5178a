using Renrebex.Logic;
using UnityEngine;

namespace Renrebex.Audio {
    /// <summary>
    /// A sound that a screen plays on cue.
    /// </summary>
    public class AudioEventObject : MonoBehaviour {
        [SerializeField]
        private AudioEventData EventData;

        public void Play() {
            Manager<AudioEventManager>.Instance.PlayOneShot(EventData);
        }
    }
}
