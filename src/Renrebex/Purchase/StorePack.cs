namespace Renrebex.Purchase {
    /// <summary>
    /// A product as the store lists it: its price in the player's money, ready to show.
    /// </summary>
    public class StorePack {
        public StorePack(string formattedPrice) {
            FormattedPrice = formattedPrice;
        }

        public string FormattedPrice { get; private set; }
    }
}
