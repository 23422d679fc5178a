using System.Collections.Generic;
using Renrebex.ColorSwitch.GameLogic;
using Renrebex.Grid.Iap;
using Renrebex.Purchase;

namespace Renrebex.ColorSwitch.Purchasing {
    /// <summary>
    /// What the player buys: with coins, booster and power-up packs, moves to go on with, lives; in
    /// the store, coins and bundles. A pack is bought when the coins cover its price or the store is
    /// paid, and then gives its contents.
    /// </summary>
    public class PurchaseHelper {
        public GridIapPackManager GridIapPackManager { get; set; }

        public CSCurrencyManager CurrencyManager { get; set; }

        public MainGameLogic MainGameLogic { get; set; }

        public PurchasePack CreateValidPurchasePack(IapPack iapPack) {
            var gridPack = GridIapPackManager.GetPack(iapPack.Id);
            return gridPack == null ? null : new PurchasePack(iapPack, gridPack);
        }

        /// <summary>
        /// The shop's coin packs that the grid serves.
        /// </summary>
        public List<PurchasePack> CoinPacks => CreateValidPurchasePacks(IapPacks.CoinPacks);

        /// <summary>
        /// The bundle offers that the grid serves.
        /// </summary>
        public List<PurchasePack> Bundles => CreateValidPurchasePacks(IapPacks.Bundles);

        private List<PurchasePack> CreateValidPurchasePacks(IapPack[] iapPacks) {
            var packs = new List<PurchasePack>();
            foreach (var iapPack in iapPacks) {
                var pack = CreateValidPurchasePack(iapPack);
                if (pack != null) {
                    packs.Add(pack);
                }
            }
            return packs;
        }

        public PurchasePack CreateSmallRainbowBoostersPack() { return CreateValidPurchasePack(IapPacks.SmallRainbowBoosters); }
        public PurchasePack CreateBigRainbowBoostersPack() { return CreateValidPurchasePack(IapPacks.BigRainbowBoosters); }
        public PurchasePack CreateSmallTwoDirectionalBoostersPack() { return CreateValidPurchasePack(IapPacks.SmallTwoDirectionalBoosters); }
        public PurchasePack CreateBigTwoDirectionalBoostersPack() { return CreateValidPurchasePack(IapPacks.BigTwoDirectionalBoosters); }
        public PurchasePack CreateSmallCrossRemoverBoostersPack() { return CreateValidPurchasePack(IapPacks.SmallCrossRemoverBoosters); }
        public PurchasePack CreateBigCrossRemoverBoostersPack() { return CreateValidPurchasePack(IapPacks.BigCrossRemoverBoosters); }
        public PurchasePack CreateSmallBlockRemoverPowerUpPack() { return CreateValidPurchasePack(IapPacks.SmallBlockRemoverPowerUps); }
        public PurchasePack CreateBigBlockRemoverPowerUpPack() { return CreateValidPurchasePack(IapPacks.BigBlockRemoverPowerUps); }
        public PurchasePack CreateSmallColorRemoverPowerUpPack() { return CreateValidPurchasePack(IapPacks.SmallColorRemoverPowerUps); }
        public PurchasePack CreateBigColorRemoverPowerUpPack() { return CreateValidPurchasePack(IapPacks.BigColorRemoverPowerUps); }

        public bool HasEnoughCoinsToBuyPack(PurchasePack pack) {
            return CurrencyManager.CoinBalance >= CsPurchaseHelper.GetPriceInCoins(pack.GridPack);
        }

        /// <summary>
        /// Buys a pack: the coins go, or the store is paid, and the contents come; coins that come are
        /// told. Refused (false) when the coins do not cover it or the store is not paid.
        /// </summary>
        public bool ProcessPurchase(PurchasePack pack) {
            if (!string.IsNullOrEmpty(pack.GridPack.Price)) {
                if (!Store.Billing.Purchase(pack.IapPack.Id, pack.GridPack.Price)) {
                    return false;
                }
            } else if (!CurrencyManager.TakeCurrency(CSCurrencyManager.Coins, CsPurchaseHelper.GetPriceInCoins(pack.GridPack), pack.IapPack.Id, "purchase", "buy", true, true)) {
                return false;
            }
            foreach (var content in pack.GridPack.Contents) {
                if (content.Key == GridIapPack.LivesCurrency) {
                    MainGameLogic.GiveLives(content.Value, "purchase");
                } else if (content.Key != CsPurchaseHelper.MovesCurrency) {
                    CurrencyManager.GotFreeCurrency(content.Key, content.Value, "purchase", pack.IapPack.Id, true, true);
                }
            }
            if (pack.GridPack.GetAmount(CSCurrencyManager.Coins) > 0) {
                CurrencyManager.EventBus.FireEvent(States.EventId.MsgCoinsRewarded);
            }
            return true;
        }
    }
}
