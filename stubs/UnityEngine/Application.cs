// Engine stand-in: where the game keeps its files, and its saved preferences (a JSON file there).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class Application {
		/// Raised when the game asks to quit; the host ends the program.
		public static event System.Action quitting;

		/// The preferences are written, and the host is told to end.
		public static void Quit () {
			PlayerPrefs.Save ();
			if (quitting != null) {
				quitting ();
			}
		}

		/// The folder named by GAME_DATA_DIR, else a folder under the system temp dir.
		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable ("GAME_DATA_DIR");
				if (string.IsNullOrEmpty (path)) {
					path = Path.Combine (Path.GetTempPath (), "game-data");
				}
				Directory.CreateDirectory (path);
				return path;
			}
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, string> s_Values;
		static string s_Path;

		static Dictionary<string, string> Values {
			get {
				string path = Path.Combine (Application.persistentDataPath, "playerprefs.json");
				if (s_Values == null || s_Path != path) {
					s_Path = path;
					s_Values = File.Exists (path)
						? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (path))
						: new Dictionary<string, string> ();
				}
				return s_Values;
			}
		}

		public static bool HasKey (string key) {
			return Values.ContainsKey (key);
		}

		public static void DeleteKey (string key) {
			Values.Remove (key);
		}

		public static int GetInt (string key, int defaultValue = 0) {
			string value;
			int result;
			return Values.TryGetValue (key, out value) && int.TryParse (value, out result) ? result : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Values [key] = value.ToString ();
		}

		public static string GetString (string key, string defaultValue = "") {
			string value;
			return Values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetString (string key, string value) {
			Values [key] = value;
		}

		/// Forgets the values held, so that they are read from their file again.
		internal static void Unload () {
			s_Values = null;
		}

		/// Writes the preferences to their file.
		public static void Save () {
			File.WriteAllText (Path.Combine (Application.persistentDataPath, "playerprefs.json"), JsonSerializer.Serialize (Values));
		}
	}
}
