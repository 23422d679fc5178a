// Stand-in for the ads network's rewarded video: a video is always ready to be offered, and one shown
// counts as watched to its end.
using System;
using UnityEngine;

namespace Ads {
	public static class RewardedVideo {
		public static bool IsReady {
			get { return true; }
		}

		public static void Show (Action onWatched) {
			Debug.Log ("Ads: rewarded video watched");
			onWatched ();
		}
	}
}
