/*
 * Plays a one-shot sound on one serialized AudioSource at the event's own volume, and does nothing
 * when the event or its clip is missing.
 */
using UnityEngine;

namespace Renrebex.Audio {
    /// <summary>
    /// Plays the game's one-shot sounds.
    /// </summary>
    public class AudioEventManager : MonoBehaviour {
        [SerializeField]
        private AudioSource Source;

        public void PlayOneShot(AudioEventData eventData) {
            if (eventData == null || eventData.Clip == null) {
                return;
            }
            Source.PlayOneShot(eventData.Clip, eventData.Volume);
        }
    }
}
