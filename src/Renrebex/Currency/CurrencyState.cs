using System.Collections.Generic;

namespace Renrebex.Currency {
    /// <summary>
    /// The player's currencies by id, and whether the Facebook login reward was given.
    /// </summary>
    public class CurrencyState {
        public Dictionary<string, int> Balances { get; private set; } = new Dictionary<string, int>();

        public bool FacebookLoginRewarded { get; set; }

        public int GetBalance(string currencyId) {
            int balance;
            return Balances.TryGetValue(currencyId, out balance) ? balance : 0;
        }
    }
}
