using System;
using System.IO;
using Renrebex.Logic;
using UnityEngine;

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

		public SceneStateBehaviour State (int layer) {
			return States.GetActiveStateBehaviour (layer);
		}

		/// Stops the game; a new TestGame on the same folder starts it again.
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
		}
	}
}
