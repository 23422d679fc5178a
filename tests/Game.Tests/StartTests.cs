using Renrebex.ColorSwitch;
using Renrebex.ColorSwitch.States;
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
				Assert.IsType<GenderGateStateController> (game.State (SceneSM.Layers.Dialog));

				Assert.True (game.Post ((int)GenderGateMsgs.EVENT_ON_FEMALE_CLICKED));
				Assert.Null (game.State (SceneSM.Layers.Dialog));
				Assert.Equal ("Female", PlayerPrefs.GetString ("AppPlugin.UserGender"));

				using (TestGame again = game.Restart ()) {
					Assert.IsType<MenuSceneStateController> (again.State (SceneSM.Layers.Base));
					Assert.Null (again.State (SceneSM.Layers.Dialog));
				}
			}
		}
	}
}
