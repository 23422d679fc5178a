/*
 * Reads a pack's numbers from its grid data: the coin price, the amount of its main currency, and
 * the moves it gives.
 */
using Renrebex.Grid.Iap;
using Renrebex.Purchase;

namespace Renrebex.ColorSwitch.Purchasing {
    public static class CsPurchaseHelper {
        /// <summary>
        /// This is the content key for moves. ProcessPurchase skips it when it hands out a pack's
        /// contents.
        /// </summary>
        public const string MovesCurrency = "moves";

        /// <summary>
        /// Unlike GetCurrencyAmount, this reads the grid pack with no null check.
        /// </summary>
        public static int GetPriceInCoins(GridIapPack gridPack) {
            return gridPack.CoinPrice;
        }

        public static int GetCurrencyAmount(PurchasePack purchasePack) {
            return GetCurrencyAmount(purchasePack.IapPack, purchasePack.GridPack);
        }

        /// <summary>
        /// How much of its main currency the pack gives, 0 without grid data.
        /// </summary>
        public static int GetCurrencyAmount(IapPack iapPack, GridIapPack gridPack) {
            return gridPack == null ? 0 : gridPack.Amount;
        }

        public static int GetMovesAmount(GridIapPack gridPack) {
            return gridPack.GetAmount(MovesCurrency);
        }
    }
}
