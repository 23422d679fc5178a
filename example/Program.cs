// The host example: it does the engine's part for a person at a terminal. It adds Main to a new game
// object, runs frames, and reads one command a line:
//   tick [n]                      run n frames (1 by default)
//   touch down|drag|up x y        touch the screen at a point
//   tap NAME                      click the active object of that name (first found, depth-first; A/B: B within A)
//   msg ID [int]                  post a message as a button would; ID a number or a member such as GameEvents.LevelSelect
//   back                          press the back key
//   dump                          print the active game objects with their texts and sprites
//   quit                          end (as at the end of the input: the player closes the app)
using System;
using System.Linq;
using System.Reflection;
using Renrebex.ColorSwitch;
using Renrebex.Logic;
using UnityEngine;
using UnityEngine.UI;

static class Program {
	const float FrameTime = 1f / 30f;
	static bool Quit;

	static void Main () {
		Application.quitting += () => Quit = true;
		GameObject main = new GameObject ("Main");
		main.AddComponent<Renrebex.ColorSwitch.Main> ();
		Engine.Tick (FrameTime);

		string line;
		while (!Quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			switch (words [0]) {
			case "tick":
				int frames = words.Length > 1 ? int.Parse (words [1]) : 1;
				for (int i = 0; i < frames && !Quit; i++) {
					Engine.Tick (FrameTime);
				}
				break;
			case "touch":
				Engine.Touch (words [1], new Vector2 (float.Parse (words [2]), float.Parse (words [3])));
				Engine.Tick (FrameTime);
				break;
			case "tap":
				string name = line.Trim ().Substring (4).Trim ();
				if (!Engine.Tap (name)) {
					Console.WriteLine ("? no active " + name);
				}
				Engine.Tick (FrameTime);
				break;
			case "msg":
				Manager<MessageEventManager>.Instance.Post (MessageId (words [1]), words.Length > 2 ? int.Parse (words [2]) : 0);
				Engine.Tick (FrameTime);
				break;
			case "back":
				Engine.PressKey (KeyCode.Escape);
				Engine.Tick (FrameTime);
				break;
			case "dump":
				Dump (main.transform, 0);
				break;
			case "quit":
				Quit = true;
				break;
			default:
				Console.WriteLine ("? " + words [0]);
				break;
			}
		}
		Engine.End ();
	}

	/// A number, or Type.Member of the game: an enum member or an int constant.
	static int MessageId (string id) {
		int number;
		if (int.TryParse (id, out number)) {
			return number;
		}
		string[] parts = id.Split ('.');
		Type type = typeof(Renrebex.ColorSwitch.Main).Assembly.GetTypes ().First (t => t.Name == parts [0]
			&& (t.IsEnum ? Enum.IsDefined (t, parts [1]) : t.GetField (parts [1]) != null));
		return type.IsEnum ? (int)Enum.Parse (type, parts [1]) : (int)type.GetField (parts [1]).GetValue (null);
	}

	static void Dump (Transform transform, int depth) {
		if (!transform.gameObject.activeInHierarchy) {
			return;
		}
		Text text = transform.GetComponent<Text> ();
		SpriteRenderer sprite = transform.GetComponent<SpriteRenderer> ();
		Image image = transform.GetComponent<Image> ();
		Sprite shown = sprite != null && sprite.enabled ? sprite.sprite : image != null ? image.sprite : null;
		Console.WriteLine (new string (' ', 2 * depth) + transform.name + (text != null && text.text != "" ? ": " + text.text : "")
			+ (shown != null ? " [" + shown.name + "]" : ""));
		foreach (Transform child in transform) {
			Dump (child, depth + 1);
		}
	}
}
