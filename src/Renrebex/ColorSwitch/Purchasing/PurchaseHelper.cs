using Renrebex.ColorSwitch.GameLogic;
using Renrebex.Grid.Iap;
using Renrebex.Purchase;

namespace Renrebex.ColorSwitch.Purchasing {
    /// <summary>
    /// What the player buys with coins: booster and power-up packs, moves to go on with, lives. A
    /// pack is bought when the coins cover its price, and then gives its contents.
    /// </summary>
    public class PurchaseHelper {
        public GridIapPackManager GridIapPackManager { get; set; }

        public CSCurrencyManager CurrencyManager { get; set; }

        public MainGameLogic MainGameLogic { get; set; }

        public PurchasePack CreateValidPurchasePack(IapPack iapPack) {
            var gridPack = GridIapPackManager.GetPack(iapPack.Id);
            return gridPack == null ? null : new PurchasePack(iapPack, gridPack);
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
        /// Buys a pack with coins: the coins go and the contents come. Refused (false) when the
        /// coins do not cover it.
        /// </summary>
        public bool ProcessPurchase(PurchasePack pack) {
            var price = CsPurchaseHelper.GetPriceInCoins(pack.GridPack);
            if (!CurrencyManager.TakeCurrency(CSCurrencyManager.Coins, price, pack.IapPack.Id, "purchase", "buy", true, true)) {
                return false;
            }
            foreach (var content in pack.GridPack.Contents) {
                if (content.Key == GridIapPack.LivesCurrency) {
                    MainGameLogic.GiveLives(content.Value, "purchase");
                } else if (content.Key != CsPurchaseHelper.MovesCurrency) {
                    CurrencyManager.GotFreeCurrency(content.Key, content.Value, "purchase", pack.IapPack.Id, true, true);
                }
            }
            return true;
        }
    }
}
