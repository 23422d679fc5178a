// Engine stand-in: the frame clock, advanced by Engine.Tick.
namespace UnityEngine {
	public static class Time {
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance (float seconds) {
			deltaTime = seconds;
			time += seconds;
			unscaledTime += seconds;
			frameCount++;
		}
	}
}
