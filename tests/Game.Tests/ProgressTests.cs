/*
 * Checks lives coming back over time, unlimited lives, coin and booster spending, and that all of
 * these are saved. Saved prefs are written, then the game is restarted, so its startup works out
 * the new state. Screen reads a named UI Text anywhere under the main object.
 */
using System;
using System.Threading;
using Renrebex.ColorSwitch;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.ColorSwitch.GameLogic.Board;
using Renrebex.ColorSwitch.Purchasing;
using UserPrefs = Renrebex.Util.UserPrefs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests {
	public class ProgressTests {
		/// <summary>
		/// Returns the text of the first Text with that name, or null when none is found.
		/// </summary>
		static string Screen (TestGame game, string name) {
			foreach (Text text in game.MainObject.GetComponentsInChildren<Text> ()) {
				if (text.name == name) {
					return text.text;
				}
			}
			return null;
		}

		[Fact]
		public void LivesComeBackOverTimeUpToTheMaximumAndUnlimitedLivesEnd () {
			using (TestGame game = new TestGame ()) {
				MainGameLogic lives = TestGame.Main.MainGameLogic;
				Assert.Equal ("5", Screen (game, "EnergyNumText"));
				// Two lives taken from 5 leave 3, with the next free life about 30 minutes away.
				lives.TakeLife ();
				lives.TakeLife ();
				Assert.Equal (3, lives.Lives);
				Assert.InRange (lives.TimeUntilNextFreeLife.TotalMinutes, 29, 30);

				// With the next life due 40 minutes ago, that life arrives and another follows 30
				// minutes later, 10 minutes ago. One life plus two gives 3, and the next is 20
				// minutes off.
				UserPrefs.SetString ("MainGameLogic.NextLifeTime", (DateTime.UtcNow - TimeSpan.FromMinutes (40)).Ticks.ToString ());
				UserPrefs.SetInt ("MainGameLogic.Lives", 1);
				UserPrefs.SaveDelayed ();
				using (TestGame again = game.Restart ()) {
					lives = TestGame.Main.MainGameLogic;
					Assert.Equal (3, lives.Lives);
					Assert.InRange (lives.TimeUntilNextFreeLife.TotalMinutes, 19, 20);
					Assert.Equal ("3", Screen (again, "EnergyNumText"));

					// Ten hours back covers every missing life, so the restart finds MaxLives and
					// no wait.
					UserPrefs.SetString ("MainGameLogic.NextLifeTime", (DateTime.UtcNow - TimeSpan.FromHours (10)).Ticks.ToString ());
					UserPrefs.SaveDelayed ();
				}
				using (TestGame again = game.Restart ()) {
					lives = TestGame.Main.MainGameLogic;
					Assert.Equal (MainGameLogic.MaxLives, lives.Lives);
					Assert.Equal (TimeSpan.Zero, lives.TimeUntilNextFreeLife);

					int ends = 0;
					lives.OnUnlimitedLifeChange += count => ends++;
					// During the 40 ms of unlimited lives, five TakeLife calls leave the count at
					// MaxLives.
					lives.ActivateUnlimitedLives (TimeSpan.FromMilliseconds (40));
					for (int i = 0; i < 5; i++) {
						lives.TakeLife ();
					}
					Assert.True (lives.HasLives && lives.IsUnlimitedLivesActivated);
					Assert.Equal (MainGameLogic.MaxLives, lives.Lives);
					again.Tick ();
					// Sleeping 60 ms passes the 40 ms window. The tick after it ends unlimited
					// lives, and two change events have been counted by then.
					Thread.Sleep (60);
					again.Tick ();
					Assert.False (lives.IsUnlimitedLivesActivated);
					Assert.Equal (2, ends);
				}
			}
		}

		[Fact]
		public void CoinsAndBoostersAreSpentOnlyWhenHeldAndKeptAcrossARestart () {
			using (TestGame game = new TestGame ()) {
				Main main = TestGame.Main;
				CSCurrencyManager currency = main.CurrencyManager;
				Assert.Equal ("[0] 200", Screen (game, "currencyText"));
				// Asking for 201 of 200 coins is refused and leaves the balance untouched.
				Assert.False (currency.TakeCurrency (CSCurrencyManager.Coins, 201, null, "test", "use", false, true));
				Assert.Equal (200, currency.CoinBalance);

				Assert.False (main.PurchaseHelper.HasEnoughCoinsToBuyPack (main.PurchaseHelper.CreateBigCrossRemoverBoostersPack ()));
				// The small rainbow pack takes 200 to 110 and gives 4 rainbow boosters. The big
				// pack is then refused at 110.
				Assert.True (main.PurchaseHelper.ProcessPurchase (main.PurchaseHelper.CreateSmallRainbowBoostersPack ()));
				Assert.Equal (110, currency.CoinBalance);
				Assert.Equal (4, main.BoosterManager.GetBoosterAmount (BoosterType.RainbowBlock));
				Assert.False (main.PurchaseHelper.ProcessPurchase (main.PurchaseHelper.CreateBigRainbowBoostersPack ()));

				// Using one rainbow booster leaves 3. Two colour removers are rewarded, and the
				// restart later finds 3 of them saved.
				main.BoosterManager.UsedBoostersWithId (true, 1, BoosterType.RainbowBlock);
				main.BoosterManager.RewardedBoostersWithId (BoosterType.ColorRemover, 2, false);
				Assert.Equal (3, main.BoosterManager.GetBoosterAmount (BoosterType.RainbowBlock));
				Assert.True (main.BoosterManager.HasAnyBoostersWithId (BoosterType.ColorRemover));
				Assert.Equal (PowerUpType.BlockRemover, main.BoosterManager.BoosterTypeToPowerUpType [BoosterType.BlockRemover]);
				Assert.Equal (BoosterType.ColorRemover, main.BoosterManager.PowerUpTypeToBoosterType [PowerUpType.ColorRemover]);

				// 12235 free coins on top of 110 make 12345, shown shortened as "12K".
				currency.GotFreeCurrency (CSCurrencyManager.Coins, 12235, "test", "gift", false, true);
				Assert.Equal ("[0] 12K", Screen (game, "currencyText"));

				// The restart reloads the saved balance and booster counts.
				using (TestGame again = game.Restart ()) {
					Assert.Equal (12345, TestGame.Main.CurrencyManager.CoinBalance);
					Assert.Equal (3, TestGame.Main.BoosterManager.GetBoosterAmount (BoosterType.ColorRemover));
					Assert.Equal (3, TestGame.Main.BoosterManager.Boosters.Find (b => b.Type == BoosterType.RainbowBlock).Amount);
				}
			}
		}
	}
}
