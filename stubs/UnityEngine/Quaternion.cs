// Engine stand-in: a rotation, computed for real.
using System;

namespace UnityEngine {
	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0f, 0f, 0f, 1f); } }

		public static Quaternion Inverse (Quaternion q) {
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			if (n == 0f) {
				return identity;
			}
			return new Quaternion (-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		/// Z, then X, then Y, in degrees, as the engine composes them.
		public static Quaternion Euler (float x, float y, float z) {
			return Axis (0f, 1f, 0f, y) * Axis (1f, 0f, 0f, x) * Axis (0f, 0f, 1f, z);
		}

		public static Quaternion Euler (Vector3 euler) {
			return Euler (euler.x, euler.y, euler.z);
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees) {
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion p = q * new Quaternion (v.x, v.y, v.z, 0f) * Inverse (q);
			return new Vector3 (p.x, p.y, p.z);
		}

		public static bool operator == (Quaternion a, Quaternion b) {
			return Math.Abs (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 0.999999f;
		}

		public static bool operator != (Quaternion a, Quaternion b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Quaternion && this == (Quaternion)other;
		}

		public override int GetHashCode () {
			return x.GetHashCode () ^ (y.GetHashCode () << 2) ^ (z.GetHashCode () >> 2) ^ (w.GetHashCode () >> 1);
		}
	}
}
