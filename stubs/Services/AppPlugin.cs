// Stand-in for the platform plugin (AppPlugin): the network is there unless the environment variable
// GAME_OFFLINE is 1, quitting ends the program through the engine, the user's gender is kept in the
// preferences, and the store page opening is logged.
using UnityEngine;

namespace Renrebex.Common {
	public static class AppPlugin {
		public static bool IsNetworkAvailable {
			get { return System.Environment.GetEnvironmentVariable ("GAME_OFFLINE") != "1"; }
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

		public static void OpenStorePage () {
			Debug.Log ("App: store page opened");
		}

		public static void SetUserGender (UserGender gender) {
			PlayerPrefs.SetString ("AppPlugin.UserGender", gender.ToString ());
			Debug.Log ("App: user gender " + gender);
		}
	}
}
