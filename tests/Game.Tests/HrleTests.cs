/*
 * Checks where a level's moves, power bar size and bucket sequence come from: the bundled
 * configuration, files cached in the game's data directory, or JSON served over local HTTP from
 * addresses listed in a grid file. Each source is set up first and the game is then restarted so
 * it reads it before level 1 opens.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Renrebex.ColorSwitch.GameLogic.Board;
using Xunit;

namespace Game.Tests {
	public class HrleTests {
		static GameManager Game => GameManager.Instance;

		/// Level 1 (world 0, stage 0, level 0) with its moves and difficulty package.
		static string Level (int moves, string package) {
			// One-level JSON array for level key 0-0-0, with its move count and difficulty package
			// id.
			return "[{\"l\":\"0-0-0\",\"mC\":" + moves + ",\"dPId\":\"" + package + "\"}]";
		}

		static void Cache (TestGame game, string file, string content) {
			// Wraps the content in an object next to a url field, under the given file name in the
			// data directory.
			File.WriteAllText (Path.Combine (game.DataDirectory, file), "{\"url\":\"cached\",\"content\":" + content + "}");
		}

		/// Serves each path's JSON on this machine, as the grid's addresses name them; the address of the first.
		static string Serve (params string[] pathsAndBodies) {
			// A listener on port 0 gets a free port from the system. It is stopped at once so
			// HttpListener can take that port.
			TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
			probe.Start ();
			string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop ();
			HttpListener listener = new HttpListener ();
			listener.Prefixes.Add (address + "/");
			listener.Start ();
			new Thread (() => {
				while (true) {
					HttpListenerContext context = listener.GetContext ();
					// Paths and bodies alternate in the array, so a path found at i has its body
					// at i + 1. Any other path gets 404 with an empty body.
					int i = Array.IndexOf (pathsAndBodies, context.Request.Url.AbsolutePath);
					context.Response.StatusCode = i >= 0 ? 200 : 404;
					context.Response.OutputStream.Write (Encoding.UTF8.GetBytes (i >= 0 ? pathsAndBodies [i + 1] : ""));
					context.Response.Close ();
				}
			}) { IsBackground = true }.Start ();
			return address;
		}

		/// The game started again with the grid naming these configuration addresses, once level 1's
		/// configuration has come with the moves given (or the wait is over), in level 1's pre-game.
		static TestGame DownloadThenOpenLevel1 (TestGame game, string addresses, int moves) {
			string grid = Path.Combine (game.DataDirectory, "grid.json");
			File.WriteAllText (grid, "{\"cIsCs\":[" + addresses + "]}");
			// The environment variable points the restarted game at this grid. The finally clears
			// it so later restarts don't read it.
			Environment.SetEnvironmentVariable ("GAME_GRID_FILE", grid);
			try {
				game = game.Restart ();
				// Polls up to 300 ticks, 10 ms apart (about 3 s plus tick time), until level 0-0-0
				// reports the expected move count. The ?. keeps a level that has not arrived yet
				// from throwing.
				for (int i = 0; i < 300 && TestGame.Main.HrleEngine.FindLevel (0, 0, 0)?.MoveCount != moves; i++) {
					Thread.Sleep (10);
					game.Tick ();
				}
			} finally {
				Environment.SetEnvironmentVariable ("GAME_GRID_FILE", null);
			}
			return game.OpenLevel (1);
		}

		[Fact]
		public void ALevelsDifficultyComesFromTheBundledThenTheCachedThenTheDownloadedConfiguration () {
			TestGame game = new TestGame ();
			// A cached level with 7 moves and package hard sets the moves. With no cached package
			// file, the power bar of 30 and the ColorGradingBad sequence follow package hard.
			Cache (game, "O7LevelHrleConfig.json", Level (7, "hard"));
			game = game.Restart ();
			string log = TestGame.Log (() => game.OpenLevel (1));
			Assert.Equal (7, Game.BoardLogic.GoalManager.MovesLeft);
			Assert.Equal (30, Game.PowerUpManager.PowerBarMaxSize);
			Assert.Equal (BucketSequence.ColorGradingBad, Game.BucketManager.CurrentBucketSequence);
			Assert.Single (log.Split ('\n'), line => line.StartsWith ("Analytics: hrle/user-features p3=0 p4=1"));

			// A cached package hard sets the power bar to 12, and the bucket sequence falls back
			// to the level data's own.
			Cache (game, "O7DiffPackHrleConfig.json", "[{\"dPId\":\"hard\",\"pBPs\":12,\"sMTId\":\"SaveMeT1\"}]");
			game = game.Restart ().OpenLevel (1);
			Assert.Equal (12, Game.PowerUpManager.PowerBarMaxSize);
			Assert.Equal (Game.GameData.LevelData.BucketSequence, Game.BucketManager.CurrentBucketSequence);

			// Four endpoints, listed in the grid in the order save-me tables, packages, segments
			// and levels.
			string address = Serve ("/savemes", "[{\"sMTId\":\"SaveMeT9\"}]", "/packs", "[{\"dPId\":\"quick\",\"pBPs\":5,\"sMTId\":\"SaveMeT9\"}]",
				"/segments", "[{\"sId\":\"all\",\"tIR\":0}]", "/levels", Level (9, "quick"));
			using (TestGame downloaded = DownloadThenOpenLevel1 (game, "\"" + address + "/savemes\",\"" + address + "/packs\",\"" + address
				+ "/segments\",\"" + address + "/levels\"", 9)) {
				Assert.Equal (9, Game.BoardLogic.GoalManager.MovesLeft);
				Assert.Equal (5, Game.PowerUpManager.PowerBarMaxSize);
			}
		}

		/// A download whose save-me and package addresses are left empty takes them from the bundled files.
		[Fact]
		public void ADownloadWithAnAddressLeftEmptyFallsBackToTheBundledConfiguration () {
			string address = Serve ("/levels", Level (8, "easy"));
			// Only the levels address is filled in, and the wait ends once its 8 moves arrive.
			using (TestGame game = DownloadThenOpenLevel1 (new TestGame (), "\"\",\"\",\"\",\"" + address + "/levels\"", 8)) {
				Assert.Equal (8, Game.BoardLogic.GoalManager.MovesLeft);
				Assert.Equal (15, Game.PowerUpManager.PowerBarMaxSize);
			}
		}
	}
}
