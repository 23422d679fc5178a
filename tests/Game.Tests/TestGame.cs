using System;
using System.IO;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.Logic;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	/// The game started the way the host example starts it: Main on a new game object, then frames,
	/// with its saved data in a folder of the test's own.
	sealed class TestGame : IDisposable {
		public readonly string DataDirectory;
		public GameObject MainObject { get; private set; }

		/// How many times the game has quit.
		public int Quits { get; private set; }

		public TestGame (string dataDirectory = null) {
			DataDirectory = dataDirectory ?? Path.Combine (Path.GetTempPath (), "game-tests", Guid.NewGuid ().ToString ());
			Environment.SetEnvironmentVariable ("GAME_DATA_DIR", DataDirectory);
			Application.quitting += OnQuit;
			MainObject = new GameObject ("Main");
			MainObject.AddComponent<Renrebex.ColorSwitch.Main> ();
			Tick ();
		}

		public static Renrebex.ColorSwitch.Main Main => Manager<Renrebex.ColorSwitch.Main>.Instance;

		public static SceneStateManager States => Manager<SceneStateManager>.Instance;

		public void Tick (int frames = 1) {
			for (int i = 0; i < frames; i++) {
				Engine.Tick (1f / 30f);
			}
		}

		/// Posts a message as a button would, then runs a frame.
		public bool Post (int eventId, int intData = 0) {
			bool handled = Manager<MessageEventManager>.Instance.Post (eventId, intData);
			Tick ();
			return handled;
		}

		/// Past the gender gate, the menu's Play: the map.
		public TestGame OpenMap () {
			Post ((int)Renrebex.Logic.MessageEvents.GenderGateMsgs.EVENT_ON_FEMALE_CLICKED);
			Post (431807972);
			Tick (2);
			return this;
		}

		/// From the map, the level's pre-game.
		public TestGame OpenLevel (int displayLevel) {
			OpenMap ();
			Tap ("Level" + displayLevel);
			Tick (2);
			return this;
		}

		/// A finger on the board's cell, down then up, where the camera shows it; then frames.
		public void TouchCell (int row, int column, int frames = 1) {
			Vector3 world = GameManager.Instance.Board.TilePosition (new PositionIndex (row, column));
			Vector2 screen = new Vector2 (Screen.width / 2f + world.x * Screen.height / 10f, Screen.height / 2f + world.y * Screen.height / 10f);
			Engine.Touch ("down", screen);
			Engine.Touch ("up", screen);
			Tick (frames);
		}

		/// Taps the active object of that name, then runs a frame.
		public void Tap (string name) {
			Assert.True (Engine.Tap (name), "no active " + name);
			Tick ();
		}

		/// The active object of that name, first found depth-first, as `dump` shows the screen.
		public Transform Find (string name) {
			return Find (MainObject.transform, name);
		}

		public static Transform Find (Transform root, string name) {
			foreach (Transform t in root.GetComponentsInChildren<Transform> ()) {
				if (t.name == name) {
					return t;
				}
			}
			return null;
		}

		public string Text (string name) {
			return Find (name).GetComponent<UnityEngine.UI.Text> ().text;
		}

		/// What the game logs while the action runs.
		public static string Log (Action action) {
			TextWriter console = Console.Out;
			StringWriter log = new StringWriter ();
			Console.SetOut (log);
			try {
				action ();
			} finally {
				Console.SetOut (console);
			}
			return log.ToString ();
		}

		public SceneStateBehaviour State (int layer) {
			return States.GetActiveStateBehaviour (layer);
		}

		/// Stops the game as the player closes the app; a new TestGame on the same folder starts it again.
		public TestGame Restart () {
			Dispose ();
			return new TestGame (DataDirectory);
		}

		void OnQuit () {
			Quits++;
		}

		public void Dispose () {
			Application.quitting -= OnQuit;
			UnityEngine.Object.Destroy (MainObject);
			Tick ();
			Engine.End ();
		}
	}
}
