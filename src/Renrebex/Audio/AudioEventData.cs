using System;
using UnityEngine;

namespace Renrebex.Audio {
    /// <summary>
    /// A sound the game plays on an event: its clip and volume.
    /// </summary>
    [Serializable]
    public class AudioEventData {
        public AudioClip Clip;
        public float Volume = 1f;
    }
}
