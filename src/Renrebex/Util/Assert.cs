/*
 * Checks a condition and logs an error through Debug.LogError when it fails. The NotNull, HasText
 * and HasLength checks all build their message and route it through IsTrue.
 */
using UnityEngine;

namespace Renrebex.Util {
	/// <summary>
	/// Development checks: a failed one is logged as an error and play goes on.
	/// </summary>
	public static class Assert {
		public static void IsTrue (bool condition) {
			IsTrue (condition, "Assertion failed");
		}

		/// <summary>
		/// With no args the format is logged as is, so braces in a plain message are not parsed.
		/// </summary>
		public static void IsTrue (bool condition, string format, params object[] args) {
			if (!condition) {
				Debug.LogError (args.Length > 0 ? string.Format (format, args) : format);
			}
		}

		public static void NotNull (object value, string name) {
			// NotNull(null, "user") logs "user must not be null".
			IsTrue (value != null, "{0} must not be null", name);
		}

		public static void NotNull (object value, string tag, string format, params object[] args) {
			IsTrue (value != null, tag + ": " + format, args);
		}

		public static void HasText (string value, string name) {
			IsTrue (StringUtils.HasText (value), "{0} must have text", name);
		}

		public static void HasLength (System.Collections.ICollection value, string name) {
			// A null collection counts as 0, so it fails like an empty one.
			IsTrue (CollectionUtils.Count (value) > 0, "{0} must not be empty", name);
		}
	}
}
