using System;
using Renrebex.Purchase;

namespace Renrebex.ColorSwitch.Purchasing {
    /// <summary>
    /// Which bundle offer the shop shows.
    /// </summary>
    public class PurchaseManager {
        /// <summary>
        /// The offer after the given one (the first for none); the given one when it is the last.
        /// </summary>
        public IapPack DetermineNextBundle(IapPack requestedBundle) {
            var index = Array.IndexOf(IapPacks.Bundles, requestedBundle);
            return index == IapPacks.Bundles.Length - 1 ? requestedBundle : IapPacks.Bundles[index + 1];
        }
    }
}
