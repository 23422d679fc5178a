/*
 * Checks how coins are spent and earned: the shop's pack list, a purchase that is not paid, buying
 * boosters from the pre-game with and without enough coins, and the roulette and video rewards.
 * Each test builds a TestGame and drives it by posting events, tapping named objects and ticking
 * frames. It then reads the balance off the shared main instance. The balances asserted below
 * count from the 200 coins a new game holds.
 */
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.States;
using Renrebex.ColorSwitch.States.Dialogs;
using Renrebex.Logic;
using UserPrefs = Renrebex.Util.UserPrefs;
using Xunit;

namespace Game.Tests {
	public class CoinTests {
		/// <summary>
		/// Read from the static main instance on each use, so it reflects whichever game was built
		/// last.
		/// </summary>
		static int Coins => TestGame.Main.CurrencyManager.CoinBalance;

		[Fact]
		public void TheShopListsCoinPacksWithPricesAndAnUnpaidPurchaseGivesNothing () {
			using (TestGame game = new TestGame ().OpenMap ()) {
				game.Post (GameEvents.IapPopUpOpen);
				Assert.IsType<IapDialogStateController> (game.State (SceneSM.Layers.IapDialog));
				Assert.Equal ("$0.99", TestGame.Find (game.Find ("CoinPackOptions0"), "Price").GetComponent<UnityEngine.UI.Text> ().text);
				Assert.Equal ("550", TestGame.Find (game.Find ("CoinPackOptions1"), "Amount").GetComponent<UnityEngine.UI.Text> ().text);

				// Billing is not marked paid here, so the balance stays at 200 and a notification
				// opens over the shop, which stays open.
				game.Tap ("CoinPackOptions1/PurchaseButton");
				Assert.Equal (200, Coins);
				Assert.IsType<NotificationDialogStateController> (game.State (SceneSM.Layers.Notification));
				Assert.Equal ("The purchase did not go through.", game.Text ("Message"));
				Assert.IsType<IapDialogStateController> (game.State (SceneSM.Layers.IapDialog));
			}
		}

		/// <summary>
		/// Saves level 8 as the current level and restarts so the save takes effect. It then
		/// records rainbow booster use, which leaves none of them (the later test asserts 0),
		/// before opening level 8's pre-game.
		/// </summary>
		static TestGame PreGameWithoutRainbows () {
			TestGame game = new TestGame ();
			UserPrefs.SetInt ("LevelManager.CurrentLevel", 8);
			UserPrefs.SaveDelayed ();
			game = game.Restart ();
			TestGame.Main.BoosterManager.UsedBoostersWithId (true, 1, BoosterType.RainbowBlock);
			return game.OpenLevel (8);
		}

		[Fact]
		public void ABoosterWithNoneLeftIsBoughtWithCoinsOverThePreGame () {
			using (TestGame game = PreGameWithoutRainbows ()) {
				// Tapping a booster with none left opens the purchase dialog after a few frames
				// and hides the pre-game's content object until the dialog closes.
				game.Tap ("Boosters0");
				game.Tick (3);
				Assert.IsType<BoosterPurchaseSceneStateController> (game.State (SceneSM.Layers.Dialog));
				Assert.Null (game.Find ("ContentGameObject"));

				game.Post (EventId.MsgBoosterPurchaseSceneOk, (int)BoosterPurchaseSceneStateController.BoosterPurchaseType.First);
				game.Tick (2);
				Assert.Null (game.State (SceneSM.Layers.Dialog));
				// 200 - 110 = 90: the first purchase option costs 90 coins and gives three rainbow
				// boosters.
				Assert.Equal (110, Coins);
				Assert.Equal (3, TestGame.Main.BoosterManager.GetBoosterAmount (BoosterType.RainbowBlock));
				Assert.NotNull (game.Find ("ContentGameObject"));
				Assert.Equal ("3", TestGame.Find (game.Find ("Boosters0"), "BoosterAmountText").GetComponent<UnityEngine.UI.Text> ().text);
			}
		}

		/// The shop closes after a paid pack, or with back once coins came another way; either way the purchase goes on.
		[Theory]
		[InlineData (false)]
		[InlineData (true)]
		public void WithTooFewCoinsTheShopOpensAndThePurchaseGoesOnOnceCoinsAreBought (bool back) {
			using (TestGame game = PreGameWithoutRainbows ()) {
				// Taking 150 of the 200 leaves 50, less than the 90 the first option costs, so
				// confirming opens the coin shop on top of the purchase dialog, which stays open.
				TestGame.Main.CurrencyManager.TakeCurrency ("coins", 150, null, "test", "take", false, true);
				game.Tap ("Boosters0");
				game.Tick (3);
				game.Post (EventId.MsgBoosterPurchaseSceneOk, (int)BoosterPurchaseSceneStateController.BoosterPurchaseType.First);
				Assert.IsType<IapDialogStateController> (game.State (SceneSM.Layers.IapDialog));
				Assert.IsType<BoosterPurchaseSceneStateController> (game.State (SceneSM.Layers.Dialog));
				Assert.Equal (0, TestGame.Main.BoosterManager.GetBoosterAmount (BoosterType.RainbowBlock));

				// Either route raises the balance above 90. Free coins give 50 + 100 = 150, so the
				// paid first pack must also add 100, since both end at 60 after the 90-coin
				// purchase.
				if (back) {
					TestGame.Main.CurrencyManager.GotFreeCurrency ("coins", 100, "test", "give", false, true);
					game.Post ((int)Renrebex.Logic.MessageEvents.MsgEventMessages.EVENT_ON_BACK);
				} else {
					// Paid is a static switch. The finally puts it back so later tests see unpaid
					// purchases again, as the first test expects.
					Store.Billing.Paid = true;
					try {
						game.Tap ("CoinPackOptions0/PurchaseButton");
					} finally {
						Store.Billing.Paid = false;
					}
				}
				game.Tick (2);
				Assert.Null (game.State (SceneSM.Layers.IapDialog));
				Assert.Null (game.State (SceneSM.Layers.Dialog));
				Assert.Equal (60, Coins);
				Assert.Equal (3, TestGame.Main.BoosterManager.GetBoosterAmount (BoosterType.RainbowBlock));
			}
		}

		[Fact]
		public void TheRouletteGivesCoinsAndWhileItWaitsAVideoDoes () {
			using (TestGame game = new TestGame ().OpenMap ()) {
				game.Post (GameEvents.FreeCoins);
				Assert.IsType<RouletteDialogStateController> (game.State (SceneSM.Layers.Dialog));
				game.Post (EventId.MsgDialogConfirmOk);
				// The roulette prize varies, so the test only checks that the balance rose, and
				// builds the expected popup text from the difference.
				Assert.True (Coins > 200);
				Assert.Equal ("You got " + (Coins - 200) + " coins!", TestGame.Find (game.State (SceneSM.Layers.PopUp).transform, "Message").GetComponent<UnityEngine.UI.Text> ().text);
				game.Post (EventId.MsgDialogConfirmOk);
				Assert.Null (game.State (SceneSM.Layers.PopUp));
				Assert.False (TestGame.Main.VideoRewardManager.IsRouletteTimerFinished);
				// After a spin the roulette waits, and two frames later its countdown reads just
				// under four hours.
				game.Tick (2);
				Assert.StartsWith ("3:59:", game.Text ("RouletteCountdownText"));

				int coins = Coins;
				// While the roulette timer runs, asking for free coins offers a 20-coin video
				// instead.
				game.Post (GameEvents.FreeCoins);
				Assert.IsType<WatchVideoDialogStateController> (game.State (SceneSM.Layers.Dialog));
				Assert.Equal ("Watch a video for 20 coins?", game.Text ("Message"));
				game.Post (EventId.MsgDialogConfirmOk);
				Assert.Equal (coins + 20, Coins);
				Assert.Equal ("You got 20 coins!", game.Text ("Message"));
			}
		}
	}
}
