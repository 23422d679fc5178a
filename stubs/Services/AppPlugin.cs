// Stand-in for the platform plugin (AppPlugin): the network is always there, quitting ends the program
// through the engine, and the user's gender is kept in the preferences.
using UnityEngine;

namespace Renrebex.Common {
	public static class AppPlugin {
		public static bool IsNetworkAvailable {
			get { return true; }
		}

		public static string Platform {
			get { return "standalone"; }
		}

		public static string UserAgentName {
			get { return "Game/1.0 (standalone)"; }
		}

		public static void Quit () {
			Debug.Log ("App: quit");
			Application.Quit ();
		}

		public static void SetUserGender (UserGender gender) {
			PlayerPrefs.SetString ("AppPlugin.UserGender", gender.ToString ());
			Debug.Log ("App: user gender " + gender);
		}
	}
}
