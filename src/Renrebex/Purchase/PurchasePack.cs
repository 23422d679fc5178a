using Renrebex.Grid.Iap;

namespace Renrebex.Purchase {
    /// <summary>
    /// A product with what the grid says of it: its price and contents.
    /// </summary>
    public class PurchasePack {
        public PurchasePack(IapPack iapPack, GridIapPack gridPack) {
            IapPack = iapPack;
            GridPack = gridPack;
        }

        public IapPack IapPack { get; private set; }

        public GridIapPack GridPack { get; private set; }

        /// <summary>
        /// The pack as the store lists it, for a pack sold for money.
        /// </summary>
        public StorePack StorePack => new StorePack(GridPack.Price);

        /// <summary>
        /// How much of its main currency the pack gives.
        /// </summary>
        public int GetCurrencyAmount() {
            return GridPack.Amount;
        }

        public override string ToString() {
            return IapPack.Id;
        }
    }
}
