// Stand-in for the ads network's rewarded video: a video is always ready to be offered.
namespace Ads {
	public static class RewardedVideo {
		public static bool IsReady {
			get { return true; }
		}
	}
}
