/*
 * Fills the coin shop from purchase packs: an optional bundle on top, a fixed row of coin pack
 * slots and a row of bundle slots below, each slot hidden when no pack is left for it. Bundles
 * show their non-coin contents, gathered by BundleItems, and the more-offers sequence plays on
 * request.
 */
using System.Collections.Generic;
using Bradalia.Raven;
using Renrebex.ColorSwitch.Purchasing;
using Renrebex.ColorSwitch.Ui;
using Renrebex.ColorSwitch.UI.Controller.Iap;
using Renrebex.Grid.Iap;
using Renrebex.Purchase;
using UnityEngine;

namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// The coin shop: a bundle offer on top, the coin packs, and more bundles below.
    /// </summary>
    public class IapDialogStateUiController : StateSequencerUiBehaviour {
        [SerializeField]
        private IapBundleController TopBundle;

        /// <summary>
        /// The slot count comes from this array as serialized; packs past its length are not shown.
        /// </summary>
        [SerializeField]
        private IapOptionController[] CoinPackOptions = new IapOptionController[6];

        [SerializeField]
        private IapBundleController[] BottomBundles = new IapBundleController[6];

        [SerializeField]
        private RavenSequence MoreOffersSequence;

        /// <summary>
        /// A null pack hides the top bundle; otherwise it is shown and filled.
        /// </summary>
        public void SetTopBundleUi(PurchasePack bundlePack) {
            TopBundle.gameObject.SetActive(bundlePack != null);
            if (bundlePack != null) {
                TopBundle.SetUi(bundlePack, BundleItems(bundlePack));
            }
        }

        public void RefreshData(List<PurchasePack> coinPacks) {
            for (int i = 0; i < CoinPackOptions.Length; i++) {
                // A null list hides every slot; with 4 packs and 6 slots, slots 0–3 show packs 0–3
                // and slots 4 and 5 are hidden.
                bool shown = coinPacks != null && i < coinPacks.Count;
                CoinPackOptions[i].gameObject.SetActive(shown);
                if (shown) {
                    CoinPackOptions[i].SetData(coinPacks[i]);
                }
            }
        }

        public void SetBottomBundles(List<PurchasePack> bundles) {
            for (int i = 0; i < BottomBundles.Length; i++) {
                // Slot i shows bundle i while the list has one; the rest are hidden, and bundles
                // past the slots are left out.
                bool shown = i < bundles.Count;
                BottomBundles[i].gameObject.SetActive(shown);
                if (shown) {
                    BottomBundles[i].SetUi(bundles[i], BundleItems(bundles[i]));
                }
            }
        }

        public void PlayMoreOffersSequence() {
            MoreOffersSequence.Play();
        }

        /// <summary>
        /// What a bundle gives besides its coins.
        /// </summary>
        private static List<BundleItem> BundleItems(PurchasePack pack) {
            var items = new List<BundleItem>();
            foreach (KeyValuePair<string, int> content in pack.GridPack.Contents) {
                // Every content but the coins key becomes an item, in the order Contents gives
                // them.
                if (content.Key != CSCurrencyManager.Coins) {
                    items.Add(new BundleItem(content.Key, content.Value));
                }
            }
            return items;
        }
    }
}
