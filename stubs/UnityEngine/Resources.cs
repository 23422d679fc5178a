// Engine stand-in: the assets that ship in the game's Resources folder, read from the copy next to the
// program. A ScriptableObject asset is a JSON file of its serialized fields; any other file loads as text.
using System;
using System.IO;

namespace UnityEngine {
	public static class Resources {
		static string Root {
			get { return Path.Combine (AppContext.BaseDirectory, "Resources"); }
		}

		/// The file at path, without its extension, as the engine names assets; null when there is none.
		public static Object Load (string path, Type type) {
			string directory = Path.GetDirectoryName (Path.Combine (Root, path));
			string name = Path.GetFileName (path);
			if (!Directory.Exists (directory)) {
				return null;
			}
			foreach (string file in Directory.GetFiles (directory)) {
				if (Path.GetFileNameWithoutExtension (file) != name && Path.GetFileName (file) != name) {
					continue;
				}
				string text = File.ReadAllText (file);
				Object asset = typeof(ScriptableObject).IsAssignableFrom (type) ? ScriptableObject.CreateInstance (type) : new TextAsset (text);
				if (asset is ScriptableObject) {
					JsonUtility.FromJsonOverwrite (text, asset);
				}
				asset.name = name;
				return asset;
			}
			return null;
		}

		public static Object Load (string path) {
			return Load (path, typeof(TextAsset));
		}

		public static T Load<T> (string path) where T : Object {
			return Load (path, typeof(T)) as T;
		}
	}

	public class TextAsset : Object {
		readonly string m_Text;

		public TextAsset (string text) {
			m_Text = text;
		}

		public string text {
			get { return m_Text; }
		}
	}
}
