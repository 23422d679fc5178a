/*
 * Checks the level-tree map through the TestGame harness: which world and level it opens on,
 * paging between worlds by events and by swiping, leaving for the menu, level buttons and friend
 * markers. Saved progress is written before a restart so the restarted game starts from it. Each
 * test then posts events and ticks frames before checking the scene state, found objects and
 * texts.
 */
using System.Linq;
using Renrebex.ColorSwitch.States;
using Renrebex.ColorSwitch.States.Scene;
using Renrebex.Logic;
using UserPrefs = Renrebex.Util.UserPrefs;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	public class MapTests {
		[Fact]
		public void TheMapOpensOnTheLevelToPlayAndBrowsesItsWorlds () {
			using (TestGame game = new TestGame ()) {
				// Saved before Restart, so the restarted game opens the map with level 14 as the
				// current level, in the world titled Party Town.
				UserPrefs.SetInt ("LevelManager.CurrentLevel", 14);
				UserPrefs.SaveDelayed ();
				using (TestGame again = game.Restart ().OpenMap ()) {
					Assert.IsType<LevelTreeSceneStateController> (again.State (SceneSM.Layers.Base));
					Assert.NotNull (again.Find ("World2"));
					Assert.Equal ("Party Town", again.Text ("WorldTitle"));
					Assert.Equal ("14", TestGame.Find (again.Find ("Level14"), "LabelText").GetComponent<UnityEngine.UI.Text> ().text);
					Assert.NotNull (TestGame.Find (again.Find ("Level14"), "ContainerCurrent"));

					// Thirty ticks give the world change time to finish before the title is read.
					again.Post (GameEvents.LevelForward);
					again.Tick (30);
					Assert.Equal ("Star Avenue", again.Text ("WorldTitle"));
					// The forward step left World2, so two back steps are needed to reach World1,
					// as the next assert checks.
					again.Post (GameEvents.LevelBack);
					again.Post (GameEvents.LevelBack);
					again.Tick (30);
					Assert.NotNull (again.Find ("World1"));
					// Reads the private ActiveAreas list by reflection. After paging forward and
					// back, it must hold no entry twice.
					System.Collections.IList areas = (System.Collections.IList)typeof (LevelTreeSceneStateUiController)
						.GetField ("ActiveAreas", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.GetValue (again.MainObject.GetComponentInChildren<LevelTreeSceneStateUiController> ());
					Assert.Equal (areas.Count, areas.Cast<object> ().Distinct ().Count ());

					// The drag moves the touch 800 units to the left at the same height. From
					// World1 it pages forward to World2.
					Engine.Touch ("down", new Vector2 (900f, 900f));
					Engine.Touch ("drag", new Vector2 (100f, 900f));
					Engine.Touch ("up", new Vector2 (100f, 900f));
					again.Tick (30);
					Assert.NotNull (again.Find ("World2"));
					Assert.Equal ("Party Town", again.Text ("WorldTitle"));

					// The raw event id is posted as it stands, with the log captured. It must take
					// the base layer to the menu scene without logging an error.
					string log = TestGame.Log (() => again.Post (-252702037));
					Assert.IsType<MenuSceneStateController> (again.State (SceneSM.Layers.Base));
					Assert.DoesNotContain ("Error", log);
				}
			}
		}

		/// <summary>
		/// A fresh player has only level 1 open. A tap on level 2 leaves the map in place, while
		/// level 1 opens its pre-game, which shows no score label.
		/// </summary>
		[Fact]
		public void ALevelButtonOpensItsPreGameUnlessLocked () {
			using (TestGame game = new TestGame ().OpenMap ()) {
				game.Tap ("Level2");
				Assert.IsType<LevelTreeSceneStateController> (game.State (SceneSM.Layers.Base));
				game.Tap ("Level1");
				Assert.IsType<PreGameSceneStateController> (game.State (SceneSM.Layers.Base));
				Assert.Equal ("Level 1", game.Text ("LevelText"));
				Assert.Null (game.Find ("ScoreLabel"));
			}
		}

		[Fact]
		public void FriendsStandAtTheLevelsTheyReached () {
			using (TestGame game = new TestGame ().OpenMap ()) {
				Assert.Null (TestGame.Find (game.Find ("Level1"), "FriendIndicator"));
				// After logging in, two ticks let the markers appear. The friends stand on levels
				// 1 and 3, and none on level 2.
				TestGame.Main.FacebookHelper.LogIn ();
				game.Tick (2);
				Assert.NotNull (TestGame.Find (game.Find ("Level1"), "FriendIndicator"));
				Assert.NotNull (TestGame.Find (game.Find ("Level3"), "FriendIndicator"));
				Assert.Null (TestGame.Find (game.Find ("Level2"), "FriendIndicator"));
			}
		}
	}
}
