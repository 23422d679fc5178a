/*
 * Plays the game's tutorials and help screens through TestGame and checks their popups, their
 * saved progress and the setup they give. Level 1's tutorial is followed step by step, and its
 * completion is saved in UserPrefs; a restart then hides the popup, and the debug menu can reset
 * that progress. Levels 6 and 8 are started at a chosen level to check what their tutorial steps
 * give: a full power bar aimed at the hint, and bombs with a pointing hand. The how-to-play dialog
 * is paged and closed. A Raven sequence assembled by hand is played to show its events driving a
 * progress bar and a trigger.
 */
using System.Collections.Generic;
using Bradalia.Raven;
using Renrebex.ColorSwitch.Effects;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.States;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;
using Renrebex.Ui;
using UnityEngine;
using UserPrefs = Renrebex.Util.UserPrefs;
using Xunit;

namespace Game.Tests {
	public class TutorialTests {
		/// From the map, level 1's pre-game and then its first move, as its tutorial asks.
		static void PlayLevelOneTutorial (TestGame game) {
			// The map must already be open. Each popup text is checked right after the action that
			// should bring it up.
			Assert.Equal ("Tap the level to play it!", game.Text ("PopupText"));
			game.Tap ("Level1");
			game.Tick ();
			Assert.Equal ("Tap Play to start!", game.Text ("PopupText"));
			game.Post (GameEvents.Play);
			game.Tick (3);
			Assert.Equal ("Place the piece next to blocks of its colour to pop them!", game.Text ("PopupText"));
			PositionIndex hint = GameManager.Instance.HintManager.NextHintPosition;
			// The move is made on the hint cell, and twenty frames let it finish, after which no
			// popup remains.
			game.TouchCell (hint.Row, hint.Column, 20);
			Assert.Null (game.Find ("PopupText"));
		}

		[Fact]
		public void LevelOnesTutorialShowsItsStepsOnceAndTheDebugMenuShowsItAgain () {
			// The variable is set before the game starts and cleared in finally. Each Restart
			// disposes the game before it, and the last game is disposed by its using block.
			System.Environment.SetEnvironmentVariable ("GAME_DEVEL", "1");
			try {
				TestGame game = new TestGame ().OpenMap ();
				PlayLevelOneTutorial (game);
				Assert.Equal (1, UserPrefs.GetInt ("TutorialManager.State.Basic", 0));

				TestGame again = game.Restart ().OpenMap ();
				Assert.Null (again.Find ("PopupText"));
				again.Tap ("DevelMenuButton");
				Assert.NotNull (TestGame.Find (again.Find ("TutorialsC"), "Level 16"));
				// Picking Level 1 in the debug menu sets the Basic step back to 0, while the
				// GoalsStar step is expected to read 1.
				again.Tap ("TutorialsDeluxe/Level 1");
				Assert.Equal (0, UserPrefs.GetInt ("TutorialManager.State.Basic", 0));
				Assert.Equal (1, UserPrefs.GetInt ("TutorialManager.State.GoalsStar", 0));
				again.Post (EventId.MsgCloseDialog);
				using (TestGame third = again.Restart ().OpenMap ()) {
					third.Tap ("Level1");
					third.Tick ();
					Assert.Equal ("Tap Play to start!", third.Text ("PopupText"));
				}
			} finally {
				System.Environment.SetEnvironmentVariable ("GAME_DEVEL", null);
			}
		}

		[Fact]
		public void LeavingTheLevelBeforeTheMoveBringsTheTutorialBackOnTheMap () {
			using (TestGame game = new TestGame ().OpenMap ()) {
				game.Tap ("Level1");
				game.Post (GameEvents.Play);
				game.Tick (3);
				game.Post ((int)MsgEventMessages.EVENT_ON_BACK);
				// The level is left by back and then confirm, before any move is made, so Basic
				// stays 0 and the map's popup returns.
				game.Post (EventId.MsgDialogConfirmOk);
				Assert.Equal ("Tap the level to play it!", game.Text ("PopupText"));
				Assert.Equal (0, UserPrefs.GetInt ("TutorialManager.State.Basic", 0));
			}
		}

		/// A player at the level, in play once Play is pressed and the step's sequence is over.
		static TestGame PlayAt (int level) {
			// The first game only writes the current level to UserPrefs; the restart then starts a
			// game that reads it. After Play, five frames let the tutorial step's sequence end.
			TestGame first = new TestGame ();
			UserPrefs.SetInt ("LevelManager.CurrentLevel", level);
			UserPrefs.SaveDelayed ();
			TestGame game = first.Restart ().OpenLevel (level);
			game.Post (GameEvents.Play);
			game.Tick (5);
			return game;
		}

		[Fact]
		public void LevelSixsStepFillsTheBarForARainbowOnTheHintAndLevelEightsGivesABombToTry () {
			using (TestGame game = PlayAt (6)) {
				PowerUpManager powerUps = GameManager.Instance.PowerUpManager;
				// At level 6 the bar starts full and the rainbow's position is overridden to the
				// hint. After the hint cell is touched and eighty frames pass, one power bar has
				// been used and the override is cleared.
				Assert.Equal (powerUps.PowerBarMaxSize, powerUps.PowerBarProgress);
				PositionIndex hint = GameManager.Instance.HintManager.NextHintPosition;
				Assert.Equal (hint.ToString (), powerUps.OverriddenRainbowPowerPosition.ToString ());
				game.TouchCell (hint.Row, hint.Column, 80);
				Assert.Equal (1, GameManager.Instance.PowerBarsUsed);
				Assert.Null (powerUps.OverriddenRainbowPowerPosition);
			}
			using (TestGame game = PlayAt (8)) {
				// Level 8 gives two block removers, shown as "2" on the bomb button, and places
				// the hand on the hint tile's world position.
				Assert.Equal (2, TestGame.Main.BoosterManager.GetBoosterAmount (BoosterType.BlockRemover));
				Assert.Equal ("2", TestGame.Find (game.Find ("BombPowerUp"), "BoosterAmountText").GetComponent<UnityEngine.UI.Text> ().text);
				Assert.Equal (GameManager.Instance.Board.TilePosition (GameManager.Instance.HintManager.NextHintPosition), game.Find ("Hand").position);
			}
		}

		[Fact]
		public void HowToPlayTurnsItsSevenPagesAndDoneCloses () {
			using (TestGame game = new TestGame ().OpenMap ()) {
				game.Post (GameEvents.MenuButton);
				game.Post (GameEvents.HowToPlay);
				Assert.IsType<HowToPlaySceneStateController> (game.State (SceneSM.Layers.Dialog));
				Assert.Equal ("1/7", game.Text ("PageText"));
				Assert.Equal ("Place the piece from the bucket on the board.", game.Text ("Page1"));
				game.Post ((int)HowToPlayMsgs.EVENT_ON_PAGE_NEXT_CLICKED);
				game.Post ((int)HowToPlayMsgs.EVENT_ON_PAGE_NEXT_CLICKED);
				// Sixty frames let the page turns finish before the counter is read. After
				// Previous, the counter is read after only the single frame that Post runs.
				game.Tick (60);
				Assert.Equal ("3/7", game.Text ("PageText"));
				Assert.Equal ("Reach the level's goals before the moves run out.", game.Text ("Page3"));
				game.Post ((int)HowToPlayMsgs.EVENT_ON_PAGE_PREVIOUS_CLICKED);
				Assert.Equal ("2/7", game.Text ("PageText"));
				// The menu bar's Done message closes the dialog.
				game.Post ((int)MenuBarMessages.EVENT_ON_INFO_DONE_CLICKED);
				Assert.Null (game.State (SceneSM.Layers.Dialog));
			}
		}

		[Fact]
		public void ASequencesEventsReachTheGamesMembersThroughTheCompiledTable () {
			using (TestGame game = new TestGame ()) {
				// One property track carries two events. The first animates a float property on
				// the bar, and the second fires a trigger on the shine; both targets are named by
				// the numeric hashes given here.
				RavenSequence sequence = new GameObject ("Sequence").AddComponent<RavenSequence> ();
				RavenTrack track = sequence.gameObject.AddComponent<RavenPropertyTrack> ();
				sequence.With ("m_Tracks", new List<RavenTrack> { track });
				Renrebex.UI.CSProgressBarController bar = new GameObject ("Bar").AddComponent<Renrebex.UI.CSProgressBarController> ();
				RavenAnimationDataPropertyBase<float> progress = sequence.gameObject.AddComponent<RavenAnimationDataPropertyBase<float>> ()
					.With ("m_StartValue", 0f).With ("m_EndValue", 0.5f).With ("m_TargetObject", bar).With ("m_TargetHash", 2853312393629840404uL);
				ShineController shine = new GameObject ("Shine").AddComponent<ShineController> ();
				RavenTriggerPropertyBase0 hideEnd = sequence.gameObject.AddComponent<RavenTriggerPropertyBase0> ()
					.With ("m_TargetObject", shine).With ("m_TargetHash", 6238891556843887023uL);
				track.Events.Add (track.gameObject.AddComponent<RavenEvent> ().With ("m_Duration", 1.0).With ("m_PropertyComponent", progress));
				track.Events.Add (track.gameObject.AddComponent<RavenEvent> ().With ("m_StartTime", 1.0).With ("m_PropertyComponent", hideEnd));

				// The first event runs from 0 to 1 second, from 0 to 0.5, so at 0.5 seconds the
				// bar reads 0.25. At 1 second the bar reads 0.5, and the second event has hidden
				// the shine.
				sequence.Play ();
				Engine.Tick (0.5f);
				Assert.Equal (0.25f, bar.Value, 3);
				Assert.True (shine.gameObject.activeSelf);
				Engine.Tick (0.5f);
				Assert.Equal (0.5f, bar.Value, 3);
				Assert.False (shine.gameObject.activeSelf);
			}
		}
	}
}
