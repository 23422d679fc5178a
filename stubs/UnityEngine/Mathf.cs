// Engine stand-in: float maths.
using System;

namespace UnityEngine {
	public static class Mathf {
		public static float Clamp01 (float value) {
			return Clamp (value, 0f, 1f);
		}

		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}

		public static int Clamp (int value, int min, int max) {
			return value < min ? min : value > max ? max : value;
		}

		public static float Max (float a, float b) {
			return Math.Max (a, b);
		}

		public static int Max (int a, int b) {
			return Math.Max (a, b);
		}

		public static float Min (float a, float b) {
			return Math.Min (a, b);
		}

		public static int Min (int a, int b) {
			return Math.Min (a, b);
		}

		public static int RoundToInt (float value) {
			return (int)Math.Round (value, MidpointRounding.ToEven);
		}

		public static float Sqrt (float value) {
			return (float)Math.Sqrt (value);
		}

		public static float Abs (float value) {
			return Math.Abs (value);
		}

		public static int Abs (int value) {
			return Math.Abs (value);
		}

		public static float MoveTowards (float current, float target, float maxDelta) {
			return Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
		}

		public static bool Approximately (float a, float b) {
			return Math.Abs (b - a) < Math.Max (1e-6f * Math.Max (Math.Abs (a), Math.Abs (b)), 1e-6f);
		}
	}
}
