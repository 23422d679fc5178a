// Stand-in for the native video player: a video reports that it started, then that it finished playing
// on the next frame, through the messages the native player sends to its game object.
using System.Collections;
using UnityEngine;

namespace Renrebex.Video {
	internal static class NativeVideoPlayer {
		public static bool IsSupported {
			get { return true; }
		}

		public static void Play (MonoBehaviour receiver, string fileName) {
			Debug.Log ("Video: play " + fileName);
			receiver.StartCoroutine (Report (receiver));
		}

		static IEnumerator Report (MonoBehaviour receiver) {
			receiver.SendMessage ("_PlaybackStarted", "{}");
			yield return null;
			receiver.SendMessage ("_PlaybackStopped", "{\"reason\":\"FinishedPlaying\"}");
		}
	}
}
