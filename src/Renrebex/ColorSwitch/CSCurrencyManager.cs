/*
 * Holds currency balances by id in memory, loads them once from a CurrencyStateStore in Init, and
 * seeds and saves StartingBalances when the store returns nothing. Spending and granting both go
 * through Change, which updates the balance, saves if asked, sends a tracker event if asked and a
 * tracker is set, and then fires the balance-changed event with the currency id. Init must run
 * before anything else, since every other member uses the state it loads or the store it keeps.
 */
using System.Collections.Generic;
using Renrebex.Analytics.BigQuery;
using Renrebex.Currency;
using Renrebex.Event;

namespace Renrebex.ColorSwitch {
    /// <summary>
    /// The player's coins, and the boosters and power-ups, kept as currencies by id. Every change is
    /// saved through the store and fires BalanceChangedEventId. A new player starts with
    /// StartingBalances.
    /// </summary>
    public class CSCurrencyManager {
        public const string Coins = "coins";
        public const int BalanceChangedEventId = -350;

        public static readonly Dictionary<string, int> StartingBalances = new Dictionary<string, int> {
            { Coins, 200 },
            { "booster.rc", 1 },
            { "booster.tdc", 1 },
            { "booster.cc", 1 },
            { "power.brc", 1 },
            { "power.crc", 1 },
        };

        private CurrencyStateStore Store;

        public EventBus EventBus { get; set; }

        public BigQueryTracker BqTracker { get; set; }

        public CurrencyState CurrencyState { get; private set; }

        public int CoinBalance => GetBalance(Coins);

        public void Init(CurrencyStateStore store) {
            Store = store;
            CurrencyState = store.LoadCurrencyState();
            // Only a missing state gets the starting balances; a loaded state is used as it is,
            // even if some starting ids are absent from it.
            if (CurrencyState == null) {
                CurrencyState = new CurrencyState();
                foreach (var balance in StartingBalances) {
                    CurrencyState.Balances[balance.Key] = balance.Value;
                }
                Store.SaveCurrencyState(CurrencyState);
            }
        }

        public int GetBalance(string currencyId) {
            return CurrencyState.GetBalance(currencyId);
        }

        /// <summary>
        /// Spends the amount; refused (false) when the balance is smaller.
        /// </summary>
        public bool TakeCurrency(string currencyId, int amount, string itemId, string category, string action, bool sendAnalytics, bool save) {
            // An amount equal to the balance is allowed and leaves zero: with a balance of 5, an
            // amount of 5 succeeds and an amount of 6 returns false without changing anything.
            if (GetBalance(currencyId) < amount) {
                return false;
            }
            Change(currencyId, -amount, category, action, sendAnalytics, save);
            return true;
        }

        /// <summary>
        /// Grants the amount, as a reward or a purchase.
        /// </summary>
        public void GotFreeCurrency(string currencyId, int amount, string category, string rewardType, bool sendAnalytics, bool save) {
            Change(currencyId, amount, category, rewardType, sendAnalytics, save);
        }

        public void SetFacebookLoginRewarded() {
            CurrencyState.FacebookLoginRewarded = true;
            Store.SaveCurrencyState(CurrencyState);
        }

        private void Change(string currencyId, int amount, string category, string action, bool sendAnalytics, bool save) {
            // The amount is signed, negative to spend and positive to grant; the tracker action
            // below is chosen from that sign, so an amount of zero is tracked as currency-got.
            CurrencyState.Balances[currencyId] = GetBalance(currencyId) + amount;
            if (save) {
                Store.SaveCurrencyState(CurrencyState);
            }
            if (sendAnalytics && BqTracker != null) {
                BqTracker.CreateBuilder("currency", amount < 0 ? "currency-used" : "currency-got").SetP1(currencyId).SetP3(amount).SetCustomData(category + "/" + action).Add();
            }
            // The event fires even when save is false, so listeners can see a balance that is not
            // yet stored.
            if (EventBus != null) {
                EventBus.FireEvent(BalanceChangedEventId, currencyId);
            }
        }
    }
}
