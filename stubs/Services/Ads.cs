// Stand-in for the ads network's rewarded video: a video is always ready, and an offered video counts
// as watched to its end.
using System;
using UnityEngine;

namespace Ads {
	public static class RewardedVideo {
		public static bool IsReady {
			get { return true; }
		}

		public static void Show (string placement, Action onCompleted) {
			Debug.Log ("Ads: rewarded video " + placement + " watched");
			onCompleted ();
		}
	}
}
