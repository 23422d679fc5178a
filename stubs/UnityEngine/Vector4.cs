// Engine stand-in: a 4D vector, computed for real.
using System;

namespace UnityEngine {
	public struct Vector4 {
		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4 (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public Vector4 (float x, float y) : this (x, y, 0f, 0f) {
		}

		public static Vector4 zero { get { return new Vector4 (0f, 0f, 0f, 0f); } }

		public float this [int index] {
			get {
				switch (index) {
				case 0: return x;
				case 1: return y;
				case 2: return z;
				case 3: return w;
				default: throw new IndexOutOfRangeException ("Invalid Vector4 index " + index);
				}
			}
			set {
				switch (index) {
				case 0: x = value; break;
				case 1: y = value; break;
				case 2: z = value; break;
				case 3: w = value; break;
				default: throw new IndexOutOfRangeException ("Invalid Vector4 index " + index);
				}
			}
		}

		public static Vector4 Lerp (Vector4 a, Vector4 b, float t) {
			t = Mathf.Clamp01 (t);
			return new Vector4 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
		}

		public static implicit operator Vector4 (Vector3 v) {
			return new Vector4 (v.x, v.y, v.z, 0f);
		}

		public static implicit operator Vector3 (Vector4 v) {
			return new Vector3 (v.x, v.y, v.z);
		}

		public static bool operator == (Vector4 a, Vector4 b) {
			return Math.Abs (a.x - b.x) < 1e-5f && Math.Abs (a.y - b.y) < 1e-5f && Math.Abs (a.z - b.z) < 1e-5f && Math.Abs (a.w - b.w) < 1e-5f;
		}

		public static bool operator != (Vector4 a, Vector4 b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Vector4 && this == (Vector4)other;
		}

		public override int GetHashCode () {
			return x.GetHashCode () ^ (y.GetHashCode () << 2) ^ (z.GetHashCode () >> 2) ^ (w.GetHashCode () >> 1);
		}

		public override string ToString () {
			return string.Format ("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
		}
	}
}
