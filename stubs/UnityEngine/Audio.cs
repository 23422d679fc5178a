// Engine stand-in: sound. Nothing is heard; what plays is written to the log.
namespace UnityEngine {
	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		bool m_Playing;

		/// <summary>
		/// Here this stays true until Stop, even when the clip does not loop; in Unity it turns
		/// false once the clip ends.
		/// </summary>
		public bool isPlaying {
			get { return m_Playing; }
		}

		public bool mute { get; set; }

		public void Play () {
			m_Playing = true;
			Debug.Log ("Audio: play " + Name (clip) + (loop ? " (loop)" : "") + (mute ? " (muted)" : ""));
		}

		public void Stop () {
			if (m_Playing) {
				Debug.Log ("Audio: stop " + Name (clip));
			}
			m_Playing = false;
		}

		public void PlayOneShot (AudioClip oneShot, float volumeScale = 1f) {
			Debug.Log ("Audio: one shot " + Name (oneShot));
		}

		static string Name (AudioClip audioClip) {
			return audioClip == null ? "(none)" : audioClip.name;
		}
	}
}
