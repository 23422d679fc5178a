/*
 * Names each product of the game by its id, and groups the coin packs and the bundles into the
 * arrays the shop walks. PurchaseHelper looks each id up in the grid pack data and leaves out
 * packs the grid does not serve. PurchaseManager steps through Bundles by index to pick the next
 * offer.
 */
using Renrebex.Purchase;

namespace Renrebex.ColorSwitch.Purchasing {
    /// <summary>
    /// The products of the game. Prices and contents come from the pack data.
    /// </summary>
    public static class IapPacks {
        /// <summary>
        /// The booster and power-up packs come in small and big pairs. PurchaseHelper has one
        /// Create method for each of these ten.
        /// </summary>
        public static readonly IapPack SmallRainbowBoosters = new IapPack("boosters.rainbow.small");
        public static readonly IapPack BigRainbowBoosters = new IapPack("boosters.rainbow.big");
        public static readonly IapPack SmallTwoDirectionalBoosters = new IapPack("boosters.line.small");
        public static readonly IapPack BigTwoDirectionalBoosters = new IapPack("boosters.line.big");
        public static readonly IapPack SmallCrossRemoverBoosters = new IapPack("boosters.cross.small");
        public static readonly IapPack BigCrossRemoverBoosters = new IapPack("boosters.cross.big");
        public static readonly IapPack SmallBlockRemoverPowerUps = new IapPack("powerups.block.small");
        public static readonly IapPack BigBlockRemoverPowerUps = new IapPack("powerups.block.big");
        public static readonly IapPack SmallColorRemoverPowerUps = new IapPack("powerups.color.small");
        public static readonly IapPack BigColorRemoverPowerUps = new IapPack("powerups.color.big");
        /// <summary>
        /// Moves are read through CsPurchaseHelper.GetMovesAmount, because ProcessPurchase does not
        /// hand out the moves key itself.
        /// </summary>
        public static readonly IapPack SaveMeMoves = new IapPack("saveme.moves");
        public static readonly IapPack RefillLives = new IapPack("lives.refill");
        /// <summary>
        /// FacebookHelper reads this pack's grid data for the coins of the first log-in reward.
        /// </summary>
        public static readonly IapPack FacebookLogin = new IapPack("reward.facebook.login");

        /// <summary>
        /// These are the coin packs. CoinPacks lists six of these seven, in its own order.
        /// </summary>
        public static readonly IapPack AFewCoins = new IapPack("coins.few");
        /// <summary>
        /// This pack is not in CoinPacks, so the shop's coin list built from that array does not
        /// include it.
        /// </summary>
        public static readonly IapPack AFewCoinsCheaper = new IapPack("coins.few.cheaper");
        public static readonly IapPack CoinPurse = new IapPack("coins.purse");
        public static readonly IapPack PartyPurse = new IapPack("coins.partypurse");
        public static readonly IapPack Bag = new IapPack("coins.bag");
        public static readonly IapPack ShoppingBag = new IapPack("coins.shoppingbag");
        public static readonly IapPack Suitcase = new IapPack("coins.suitcase");

        /// <summary>
        /// For these bundles, the order of the Bundles array counts, not the order of these lines.
        /// DetermineNextBundle returns the entry after the given one, for example StarterKit2 after
        /// StarterKit. It returns Fashionista again for Fashionista. For a pack not in the array,
        /// IndexOf gives -1, so it returns StarterKit.
        /// </summary>
        public static readonly IapPack StarterKit = new IapPack("bundle.starterkit");
        public static readonly IapPack StarterKit2 = new IapPack("bundle.starterkit2");
        public static readonly IapPack FashionFix = new IapPack("bundle.fashionfix");
        public static readonly IapPack PartyPack = new IapPack("bundle.partypack");
        public static readonly IapPack FashionRookie = new IapPack("bundle.fashionrookie");
        public static readonly IapPack FashionStar = new IapPack("bundle.fashionstar");
        public static readonly IapPack Fashionista = new IapPack("bundle.fashionista");

        /// <summary>
        /// The coin packs of the shop, the smallest first.
        /// </summary>
        public static readonly IapPack[] CoinPacks = { AFewCoins, CoinPurse, PartyPurse, Bag, ShoppingBag, Suitcase };

        /// <summary>
        /// The bundle offers, in the order the shop offers them.
        /// </summary>
        public static readonly IapPack[] Bundles = { StarterKit, StarterKit2, FashionFix, PartyPack, FashionRookie, FashionStar, Fashionista };
    }
}
