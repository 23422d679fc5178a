// Engine stand-in: a 2D vector, computed for real.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0f, 0f); } }
		public static Vector2 up { get { return new Vector2 (0f, 1f); } }
		public static Vector2 down { get { return new Vector2 (0f, -1f); } }
		public static Vector2 left { get { return new Vector2 (-1f, 0f); } }
		public static Vector2 right { get { return new Vector2 (1f, 0f); } }

		public float magnitude {
			get { return (float)Math.Sqrt (x * x + y * y); }
		}

		public static float Distance (Vector2 a, Vector2 b) {
			return (a - b).magnitude;
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) {
			return new Vector2 (a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator - (Vector2 a, Vector2 b) {
			return new Vector2 (a.x - b.x, a.y - b.y);
		}

		public static Vector2 operator * (Vector2 a, float d) {
			return new Vector2 (a.x * d, a.y * d);
		}

		public static bool operator == (Vector2 a, Vector2 b) {
			return (a - b).magnitude < 1e-5f;
		}

		public static bool operator != (Vector2 a, Vector2 b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Vector2 && this == (Vector2)other;
		}

		public override int GetHashCode () {
			return x.GetHashCode () ^ (y.GetHashCode () << 2);
		}

		public override string ToString () {
			return string.Format ("({0:F1}, {1:F1})", x, y);
		}
	}
}
