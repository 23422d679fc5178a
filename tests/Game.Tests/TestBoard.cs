/*
 * Builds a CoreBoardLogic together with its bucket, trash, score and power-up managers, either
 * from a shipped level resource or from a grid written in the test. Draw parses the grid notation
 * into a CSLevelData. Rows prints the live board back in the same notation, so a test can compare
 * a board against a drawn grid. Place sets the bucket to a colour before placing the bucket's
 * piece, which is the same order a player's move follows.
 */
using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.GameLogic.Board.Events;
using Renrebex.ColorSwitch.GameLogic.Level.Data;
using Renrebex.ColorSwitch.GameLogic.Scoring;
using UnityEngine;

namespace Game.Tests {
	/// A board wired the way the level screen wires it, from a shipped level or from a grid drawn in
	/// the test: rows top first, cells apart by spaces. "." empty; Y G B R V colours, W rainbow; "R2" a
	/// box of power 2; "R!" pinned; "<R" "^R" "*R" line and star pieces; "~R" ink; "#" rock;
	/// "@" button; "D" trash dumper; "X" box of rockets; "K" rocket; "_" no cell.
	class TestBoard {
		/// <summary>
		/// Level is kept so that Rows knows the board's size.
		/// </summary>
		public readonly CSLevelData Level;
		public readonly CoreBoardLogic Board;
		public readonly BucketManager Bucket = new BucketManager ();
		public readonly TrashManager Trash = new TrashManager ();
		public readonly CSScoreManager Score = new CSScoreManager ();
		public readonly PowerUpManager PowerUps = new PowerUpManager ();
		/// <summary>
		/// Holds the events returned by loading the main blocks, so tests can inspect what happened
		/// at load.
		/// </summary>
		public readonly BoardEvents LoadEvents;

		/// <summary>
		/// The seed is set before any manager is initialised, so every random draw repeats for a
		/// given seed. Trash, Score and PowerUps are initialised before Board.Init because it takes
		/// them, and Bucket is initialised after it because it takes the board. A caller may pass
		/// in its own board instance to wire instead of a new one.
		/// </summary>
		public TestBoard (CSLevelData level, int seed = 1, CoreBoardLogic board = null) {
			Level = level;
			Board = board ?? new CoreBoardLogic ();
			GamePlayRandom.SetSeed (seed);
			CSUniverseData universe = CSUniverseData.Load ();
			Trash.Init (level);
			Score.Init (level);
			// Gives the power-bar update event a no-op subscriber before Init.
			PowerUps.OnPowerBarUpdateEventHandler += (type, points, max) => { };
			PowerUps.Init (level);
			Board.Init (level, Trash, Bucket, universe, Score, PowerUps);
			Bucket.Init (level, Board, universe.ColorGrades);
			// NextBucket runs after the blocks are loaded, to fill the first piece.
			LoadEvents = Board.LoadMainBlocks ();
			Bucket.NextBucket ();
		}

		public static TestBoard Shipped (int world, int level, int seed = 1) {
			// For example, Shipped (2, 5) loads "Levels/World2/Level5".
			return new TestBoard (Resources.Load<CSLevelData> ("Levels/World" + world + "/Level" + level), seed);
		}

		/// <summary>
		/// The column count comes from the first row, so every row needs the same number of cells,
		/// separated by exactly one space. The colours, moves, star scores and power bar are fixed
		/// for every drawn level. Text line i becomes board row Rows-1-i; with three rows, the
		/// first string is row 2 and the last is row 0.
		/// </summary>
		public static CSLevelData Draw (params string[] rows) {
			CSLevelData level = ScriptableObject.CreateInstance<CSLevelData> ();
			level.Rows = rows.Length;
			level.Columns = rows [0].Split (' ').Length;
			level.Colors = 4;
			level.Moves = 20;
			level.StarScores = new[] { 100, 200, 300 };
			level.PowerBarPoints = 100;
			for (int i = 0; i < rows.Length; i++) {
				string[] cells = rows [i].Split (' ');
				for (int column = 0; column < cells.Length; column++) {
					BlockData block = Cell (cells [column], new PositionIndex (rows.Length - 1 - i, column));
					// Cell returns null for ".", so an empty cell adds no block.
					if (block != null) {
						level.BlockData.Blocks.Add (block);
					}
				}
			}
			return level;
		}

		/// <summary>
		/// Any letter not listed maps to ColorType.None.
		/// </summary>
		static ColorType Color (char c) {
			switch (c) {
			case 'Y': return ColorType.Yellow;
			case 'G': return ColorType.Green;
			case 'B': return ColorType.Blue;
			case 'R': return ColorType.Red;
			case 'V': return ColorType.Violet;
			case 'W': return ColorType.Rainbow;
			default: return ColorType.None;
			}
		}

		/// <summary>
		/// The first character picks the type, and the special types return here. Line, star and
		/// ink cells need a colour letter as their second character.
		/// </summary>
		static BlockData Cell (string cell, PositionIndex index) {
			switch (cell [0]) {
			case '.': return null;
			case '_': return new BlockData (BlockType.Board, index, 0, 0, ColorType.None);
			case '#': return new BlockData (BlockType.Rock, index, 0, 0, ColorType.None);
			case '@': return new BlockData (BlockType.Button, index, 0, 0, ColorType.None);
			case 'D': return new BlockData (BlockType.TrashDumper, index, 0, 0, ColorType.None);
			// An optional digit after X is the box's power: "X3" has power 3, and a plain "X" has
			// power 0.
			case 'X': return new BlockData (BlockType.BoxOfRockets, index, 0, cell.Length > 1 ? cell [1] - '0' : 0, ColorType.None);
			case 'K': return new BlockData (BlockType.SingleRocket, index, 0, 0, ColorType.None);
			case '<': return new BlockData (BlockType.LineHorizontal, index, 0, 0, Color (cell [1]));
			case '^': return new BlockData (BlockType.LineVertical, index, 0, 0, Color (cell [1]));
			case '*': return new BlockData (BlockType.Star, index, 0, 0, Color (cell [1]));
			case '~': return new BlockData (BlockType.Ink, index, 0, 0, Color (cell [1]));
			}
			// Otherwise the cell is a colour block. "R2!" is red with power 2 and pinned, "R!" is
			// pinned with power 0, and "R" is neither.
			int pin = cell.EndsWith ("!") ? 1 : 0;
			int power = cell.Length > 1 && char.IsDigit (cell [1]) ? cell [1] - '0' : 0;
			return new BlockData (BlockType.Color, index, pin, power, Color (cell [0]));
		}

		/// <summary>
		/// Appends an uncoloured block to a layer list that the caller owns; the level itself is
		/// not touched.
		/// </summary>
		public static void AddLayer (List<EditorBlockData> layer, BlockType type, int row, int column, int power = 0) {
			layer.Add (new EditorBlockData (new BlockData (type, new PositionIndex (row, column), 0, power, ColorType.None)));
		}

		/// Places a piece of the colour on the cell, as the player does.
		public BoardEvents Place (ColorType color, int row, int column) {
			Bucket.SetBucketColor (color);
			return Board.PlaceBucketBlock (Bucket.BucketData, new PositionIndex (row, column));
		}

		/// The board as the grid it was drawn with, without the layers.
		public string[] Rows () {
			// Board rows are read bottom-up, and each is written to index Rows-1-row, so the
			// output is top first, as Draw takes it.
			string[] rows = new string[Level.Rows];
			for (int row = 0; row < Level.Rows; row++) {
				List<string> cells = new List<string> ();
				for (int column = 0; column < Level.Columns; column++) {
					cells.Add (Text (Board.GetBlockData (row, column)));
				}
				rows [Level.Rows - 1 - row] = string.Join (" ", cells);
			}
			return rows;
		}

		static string Text (BlockData block) {
			if (block == null) {
				return ".";
			}
			// Rainbow prints as "W" because its first letter would clash with Red's "R"; every
			// other colour prints as the first letter of its enum name.
			string color = block.ColorType == ColorType.Rainbow ? "W" : block.ColorType.ToString ().Substring (0, 1);
			switch (block.BlockType) {
			case BlockType.Board: return "_";
			case BlockType.Rock: return "#";
			case BlockType.Button: return "@";
			case BlockType.TrashDumper: return "D";
			case BlockType.BoxOfRockets: return "X" + (block.Power > 0 ? block.Power.ToString () : "");
			case BlockType.SingleRocket: return "K";
			case BlockType.LineHorizontal: return "<" + color;
			case BlockType.LineVertical: return "^" + color;
			case BlockType.Star: return "*" + color;
			case BlockType.Ink: return "~" + color;
			}
			// A power of 0 is left out and the pin adds "!", so a red block of power 3 that is
			// pinned prints as "R3!".
			return color + (block.Power > 0 ? block.Power.ToString () : "") + (block.IsPinned ? "!" : "");
		}
	}
}
