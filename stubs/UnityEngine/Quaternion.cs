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

		/// The angles in degrees, from 0 to 360, that Euler composes back into this rotation.
		public Vector3 eulerAngles {
			get {
				double sinX = Math.Max (-1.0, Math.Min (1.0, 2.0 * (w * x - y * z)));
				double ex = Math.Asin (sinX);
				double ey = Math.Atan2 (2.0 * (w * y + x * z), 1.0 - 2.0 * (x * x + y * y));
				double ez = Math.Atan2 (2.0 * (w * z + x * y), 1.0 - 2.0 * (x * x + z * z));
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		static float Degrees (double radians) {
			double degrees = radians * 180.0 / Math.PI;
			return (float)(degrees < 0.0 ? degrees + 360.0 : degrees);
		}

		/// The rotation that turns the z axis to forward, with its y axis as near up as it can be.
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			Vector3 z = forward.normalized;
			Vector3 x = Cross (upwards, z).normalized;
			Vector3 y = Cross (z, x);
			float trace = x.x + y.y + z.z;
			if (trace > 0f) {
				float s = (float)Math.Sqrt (trace + 1f) * 2f;
				return new Quaternion ((y.z - z.y) / s, (z.x - x.z) / s, (x.y - y.x) / s, s / 4f);
			}
			if (x.x > y.y && x.x > z.z) {
				float s = (float)Math.Sqrt (1f + x.x - y.y - z.z) * 2f;
				return new Quaternion (s / 4f, (y.x + x.y) / s, (z.x + x.z) / s, (y.z - z.y) / s);
			}
			if (y.y > z.z) {
				float s = (float)Math.Sqrt (1f + y.y - x.x - z.z) * 2f;
				return new Quaternion ((y.x + x.y) / s, s / 4f, (z.y + y.z) / s, (z.x - x.z) / s);
			}
			float t = (float)Math.Sqrt (1f + z.z - x.x - y.y) * 2f;
			return new Quaternion ((z.x + x.z) / t, (z.y + y.z) / t, t / 4f, (x.y - y.x) / t);
		}

		/// The shortest rotation that turns the direction from to the direction to.
		public static Quaternion FromToRotation (Vector3 from, Vector3 to) {
			Vector3 a = from.normalized;
			Vector3 b = to.normalized;
			Vector3 axis = Cross (a, b);
			float w = 1f + a.x * b.x + a.y * b.y + a.z * b.z;
			if (w < 1e-6f) {
				axis = Math.Abs (a.x) > Math.Abs (a.z) ? new Vector3 (-a.y, a.x, 0f) : new Vector3 (0f, -a.z, a.y);
				w = 0f;
			}
			float n = (float)Math.Sqrt (axis.x * axis.x + axis.y * axis.y + axis.z * axis.z + w * w);
			return new Quaternion (axis.x / n, axis.y / n, axis.z / n, w / n);
		}

		static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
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
