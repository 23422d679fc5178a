namespace Renrebex.ColorSwitch.Ui
{
    /// <summary>
    /// One thing a bundle gives besides its coins: a currency and how much of it.
    /// </summary>
    public class BundleItem
    {
        public BundleItem(string type, int amount)
        {
            Type = type;
            Amount = amount;
        }

        public string Type { get; private set; }

        public int Amount { get; private set; }
    }
}
