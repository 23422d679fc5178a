/*
 * Turns the currency state into one JSON object in user prefs, holding a balances object keyed by
 * currency id and the login reward flag, and reads it back into a new CurrencyState.
 */
using Renrebex.Currency;
using Renrebex.Util;
using SimpleJSON;

namespace Renrebex.ColorSwitch {
    /// <summary>
    /// Keeps the currency state as JSON in the player's preferences.
    /// </summary>
    public class CSCurrencyStateStore : CurrencyStateStore {
        private const string CurrencyStatePref = "CurrencyManager.State";
        private const string BalancesKey = "balances";
        private const string FacebookLoginRewardedKey = "fbLoginRewarded";

        /// <summary>
        /// Null when nothing was kept yet.
        /// </summary>
        public CurrencyState LoadCurrencyState() {
            var json = UserPrefs.GetJson(CurrencyStatePref);
            // No stored JSON means nothing was saved yet; the manager then seeds the starting
            // balances.
            if (json == null) {
                return null;
            }
            var state = new CurrencyState { FacebookLoginRewarded = json[FacebookLoginRewardedKey].AsBool };
            var balances = json[BalancesKey] as JSONClass;
            // Every key found under balances is restored as an int, so ids outside the starting
            // set also survive a reload.
            foreach (var currencyId in balances.Keys) {
                state.Balances[currencyId] = balances[currencyId].AsInt;
            }
            return state;
        }

        public void SaveCurrencyState(CurrencyState currencyState) {
            // A new object is built on each save and replaces the whole stored value, so an id
            // removed from Balances also disappears from storage.
            var json = new JSONClass();
            var balances = new JSONClass();
            foreach (var balance in currencyState.Balances) {
                balances[balance.Key].AsInt = balance.Value;
            }
            json[BalancesKey] = balances;
            json[FacebookLoginRewardedKey].AsBool = currencyState.FacebookLoginRewarded;
            UserPrefs.SetJson(CurrencyStatePref, json);
            UserPrefs.SaveDelayed();
        }
    }
}
