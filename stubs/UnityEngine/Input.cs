// Engine stand-in: the keys pressed in this frame, as the host hands them to Engine.PressKey.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		Escape
	}

	public static class Input {
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> s_Pressed = new HashSet<KeyCode> ();

		public static bool multiTouchEnabled { get; set; }

		public static bool GetKeyDown (KeyCode key) {
			return s_Down.Contains (key);
		}

		internal static void Press (KeyCode key) {
			s_Pressed.Add (key);
		}

		/// The keys pressed since the last frame are down for this one.
		internal static void NextFrame () {
			s_Down.Clear ();
			s_Down.UnionWith (s_Pressed);
			s_Pressed.Clear ();
		}
	}
}
