/*
 * Tests the game's startup flow, driven through TestGame, which starts the game, runs frames and
 * posts button messages. They check that the gender gate appears on first start and is remembered
 * across a restart on the same data folder. They check that closing the gate with X plays the
 * intro video when the grid file allows it. They check that the back button on the menu opens an
 * exit dialog that mutes music, and that only its confirm counts a quit.
 */
using System;
using System.IO;
using Renrebex.ColorSwitch;
using Renrebex.ColorSwitch.Gameplay.Audio;
using Renrebex.ColorSwitch.States;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.ColorSwitch.States.Scene;
using Renrebex.Logic;
using Renrebex.Logic.MessageEvents;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	public class StartTests {
		[Fact]
		public void FirstStartAsksTheGenderOnceThenOpensTheMenu () {
			using (TestGame game = new TestGame ()) {
				Assert.IsType<MenuSceneStateController> (game.State (SceneSM.Layers.Base));
				// On a first start, both layers are occupied: the menu is on the base layer and
				// the gender gate is on the dialog layer.
				Assert.IsType<GenderGateStateController> (game.State (SceneSM.Layers.Dialog));

				Assert.True (game.Post ((int)GenderGateMsgs.EVENT_ON_FEMALE_CLICKED));
				Assert.Null (game.State (SceneSM.Layers.Dialog));
				// The answer is saved in PlayerPrefs, so a restart on the same data folder opens
				// the menu with no dialog.
				Assert.Equal ("Female", PlayerPrefs.GetString ("AppPlugin.UserGender"));

				using (TestGame again = game.Restart ()) {
					Assert.IsType<MenuSceneStateController> (again.State (SceneSM.Layers.Base));
					Assert.Null (again.State (SceneSM.Layers.Dialog));
				}
			}
		}
	
		[Fact]
		public void TheIntroVideoPlaysAfterTheGenderGateWhenTheGridAllowsIt () {
			string grid = Path.GetTempFileName ();
			File.WriteAllText (grid, "{\"ext\":{\"sS\":true}}");
			// The variable is set before TestGame starts the game, and it is cleared in finally so
			// that later tests start without the grid.
			Environment.SetEnvironmentVariable ("GAME_GRID_FILE", grid);
			try {
				using (TestGame game = new TestGame ()) {
					CSVideoPlaybackManager video = TestGame.Main.VideoPlaybackManager;
					int played = 0;
					video.OnVideoFinishedCallback = () => played++;
					Assert.True (video.CanPlay ());
					game.Post ((int)GenderGateMsgs.EVENT_ON_X_CLICKED);
					// The video plays once within the frame that Post runs, but the gate stays on
					// the dialog layer until three more frames have passed.
					Assert.Equal (1, played);
					Assert.IsType<GenderGateStateController> (game.State (SceneSM.Layers.Dialog));
					game.Tick (3);
					Assert.Null (game.State (SceneSM.Layers.Dialog));

					video.StartVideo (true);
					// A stop with reason Paused does not run the finished callback during this
					// call; it runs on the next frame.
					video._PlaybackStopped ("{\"reason\":\"Paused\"}");
					Assert.Equal (1, played);
					game.Tick ();
					Assert.Equal (2, played);
				}
			} finally {
				Environment.SetEnvironmentVariable ("GAME_GRID_FILE", null);
			}
		}

		[Fact]
		public void BackOnTheMenuAsksBeforeQuittingTheGame () {
			using (TestGame game = new TestGame ()) {
				game.Post ((int)MsgEventMessages.EVENT_ON_BACK);
				// The first back on the menu opens nothing. The second opens the exit dialog and
				// mutes the music, and a third closes the dialog and unmutes.
				Assert.Null (game.State (SceneSM.Layers.Dialog));

				game.Post ((int)MsgEventMessages.EVENT_ON_BACK);
				Assert.IsType<ExitAppDialogStateController> (game.State (SceneSM.Layers.Dialog));
				Assert.True (Manager<GameAudioManager>.Instance.UserMusicMute);
				game.Post ((int)MsgEventMessages.EVENT_ON_BACK);
				Assert.Null (game.State (SceneSM.Layers.Dialog));
				Assert.False (Manager<GameAudioManager>.Instance.UserMusicMute);

				game.Post ((int)MsgEventMessages.EVENT_ON_BACK);
				game.Post (EventId.MsgExitAppDialogCancel);
				Assert.Null (game.State (SceneSM.Layers.Dialog));
				// Cancel closes the dialog without quitting, because Quits counts only
				// Application.quitting.
				Assert.Equal (0, game.Quits);

				game.Post ((int)MsgEventMessages.EVENT_ON_BACK);
				Assert.True (game.Post (EventId.MsgDialogConfirmOk));
				Assert.Equal (1, game.Quits);
			}
		}
	}
}
