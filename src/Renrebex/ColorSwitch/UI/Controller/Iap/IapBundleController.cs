/*
 * Fills one in-app purchase bundle card and runs its delayed intro animation. SetUi sets the
 * pack's artwork, title, price and coin amount. It then lays out the bundle's extra items in
 * paired rows with matching icons, sizes the panel to the item count, and stores the pack on the
 * purchase button. StartIntroSequenceWithDelay plays the intro with its Start parameter off, and
 * the per-tick update counts the delay down before turning Start on.
 */
using System.Collections.Generic;
using Renrebex.ColorSwitch.Model;
using Renrebex.ColorSwitch.Purchasing;
using Renrebex.ColorSwitch.Ui;
using Renrebex.Logic;
using Renrebex.Purchase;
using Renrebex.UI;
using Bradalia.Raven;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.UI.Controller.Iap
{
    public class IapBundleController : BucketUpdateBehaviour
    {
        [SerializeField]
        SequenceMessageEventActionButton PurchaseButton;

        [Header("Bundle info")]

        [SerializeField]
        Localizer RewardBundleTitle;

        [SerializeField]
        Text RewardBundlePrice;

        [SerializeField]
        AtlasImage RewardBundleImage;

        [SerializeField]
        Text RewardBundleGoldValue;

        [SerializeField]
        LayoutElement PanelLayout;

        [Header("Bundle items")]

        [SerializeField]
        GameObject[] BundleItemPanels = new GameObject[1];

        /// <summary>
        /// Labels and images are indexed by item position. A bundle may therefore have no more
        /// items than either array holds, and no more than twice the panel count.
        /// </summary>
        [SerializeField]
        RichText[] BundleItemLabels = new RichText[2];

        [SerializeField]
        AtlasImage[] BundleItemImages = new AtlasImage[2];

        [Header("Bundle sprites")]

        [SerializeField]
        Sprite TwoDirectionalSprite;

        [SerializeField]
        Sprite CrossSprite;

        [SerializeField]
        Sprite BlockRemoverSprite;

        [SerializeField]
        Sprite ColorRemoverSprite;

        [SerializeField]
        Sprite RainbowSprite;

        [SerializeField]
        Sprite LifeSprite;

        [Header("Intro sequence")]

        [SerializeField]
        RavenSequence IntroSequence;


        /// <summary>
        /// Seconds left before the intro's Start parameter is set; counted down only while
        /// DelayInProgress is true.
        /// </summary>
        float Delay;

        bool DelayInProgress;


        public void SetUi(PurchasePack purchasePack, List<BundleItem> bundleItems)
        {
            SetSpriteAndTitleWithIapPack(purchasePack.IapPack);

            RewardBundlePrice.text = purchasePack.StorePack.FormattedPrice;
            RewardBundleGoldValue.text = StringFormatHelper.FormatWithHairSpace(purchasePack.GetCurrencyAmount());

            FillBundleItemPanels(bundleItems);

            // The purchase button carries the whole pack as its action data.
            PurchaseButton.UserActionData = purchasePack;
        }

        private void FillBundleItemPanels(List<BundleItem> bundleItems)
        {
            // Everything is hidden first, so a card refilled with fewer items shows none of the
            // previous ones.
            for (int i = 0; i < BundleItemPanels.Length; i++)
            {
                BundleItemPanels[i].SetActive(false);
            }

            for (int i = 0; i < BundleItemLabels.Length; i++)
            {
                BundleItemLabels[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < bundleItems.Count; i++)
            {
                // Even indices open a new row. With 3 items, item 0 activates panel 0, item 1
                // shares panel 0, and item 2 activates panel 1.
                if (i % 2 == 0)
                {
                    BundleItemPanels[i / 2].SetActive(true);
                }

                RichText bundleItemLabel = BundleItemLabels[i];
                BundleItem bundleItem = bundleItems[i];

                bundleItemLabel.gameObject.SetActive(true);

                SetSpriteForBundleItem(bundleItem.Type, BundleItemImages[i]);

                // Life rewards get an hour suffix, so an amount of 2 reads +2h; other types read
                // +2.
                if (bundleItem.Type == "life")
                {
                    bundleItemLabel.text = string.Format("+{0}h", bundleItem.Amount);
                }
                else
                {
                    bundleItemLabel.text = string.Format("+{0}", bundleItem.Amount);
                }
            }

            SetPreferredPanelHeight(bundleItems.Count);
        }

        private void SetPreferredPanelHeight(int bundleItemCount)
        {
            // Heights step by row count: 1 or 2 items give 400, 3 or 4 give 456, and 5 or 6 give
            // 515.5. Zero items also gives 400, while more than 6 leaves the previous height in
            // place.
            if (bundleItemCount <= 2)
            {
                PanelLayout.preferredHeight = 400f;
            }
            else if (bundleItemCount <= 4)
            {
                PanelLayout.preferredHeight = 456f;
            }
            else if (bundleItemCount <= 6)
            {
                PanelLayout.preferredHeight = 515.5f;
            }
        }

        /// <summary>
        /// Picks the icon and scale from the item type id. An id not listed leaves the sprite and
        /// scale the image already had.
        /// </summary>
        private void SetSpriteForBundleItem(string currencyId, AtlasImage bundleItemLabel)
        {
            if (currencyId == "booster.tdc")
            {
                bundleItemLabel.SetSpriteAndMaterialWithSprite(TwoDirectionalSprite);
                bundleItemLabel.transform.localScale = Vector3.one;
            }
            else if (currencyId == "booster.cc")
            {
                bundleItemLabel.SetSpriteAndMaterialWithSprite(CrossSprite);
                bundleItemLabel.transform.localScale = Vector3.one;
            }
            else if (currencyId == "power.brc")
            {
                bundleItemLabel.SetSpriteAndMaterialWithSprite(BlockRemoverSprite);
                bundleItemLabel.transform.localScale = Vector3.one * 0.95f;
            }
            else if (currencyId == "power.crc")
            {
                bundleItemLabel.SetSpriteAndMaterialWithSprite(ColorRemoverSprite);
                bundleItemLabel.transform.localScale = Vector3.one * 0.87f;
            }
            else if (currencyId == "booster.rc")
            {
                bundleItemLabel.SetSpriteAndMaterialWithSprite(RainbowSprite);
                bundleItemLabel.transform.localScale = Vector3.one * 0.87f;
            }
            else if (currencyId == "life")
            {
                bundleItemLabel.SetSpriteAndMaterialWithSprite(LifeSprite);
                bundleItemLabel.transform.localScale = Vector3.one * 0.87f;
            }
        }

        private void SetSpriteAndTitleWithIapPack(IapPack iapPack)
        {
            // Each pack sets its own texture name, title key, vertical position and width, while
            // the x position and height are kept. An unlisted pack leaves the card's art and title
            // unchanged.
            if (iapPack == IapPacks.StarterKit || iapPack == IapPacks.StarterKit2)
            {
                RewardBundleImage.SetSpriteAndMaterialWithName("iap1_UI_TEX");
                RewardBundleTitle.Localize("bundle.starter_kit");

                RewardBundleImage.rectTransform.anchoredPosition = new Vector2(RewardBundleImage.rectTransform.anchoredPosition.x, 25f);
                RewardBundleImage.rectTransform.sizeDelta = new Vector2(349f, RewardBundleImage.rectTransform.sizeDelta.y);
            }
            else if (iapPack == IapPacks.FashionFix)
            {
                RewardBundleImage.SetSpriteAndMaterialWithName("iap2_UI_TEX");
                RewardBundleTitle.Localize("bundle.fashion_fix");

                RewardBundleImage.rectTransform.anchoredPosition = new Vector2(RewardBundleImage.rectTransform.anchoredPosition.x, 37.73f);
                RewardBundleImage.rectTransform.sizeDelta = new Vector2(269f, RewardBundleImage.rectTransform.sizeDelta.y);
            }
            else if (iapPack == IapPacks.PartyPack)
            {
                RewardBundleImage.SetSpriteAndMaterialWithName("iap3_UI_TEX");
                RewardBundleTitle.Localize("bundle.party_pack");

                RewardBundleImage.rectTransform.anchoredPosition = new Vector2(RewardBundleImage.rectTransform.anchoredPosition.x, 28f);
                RewardBundleImage.rectTransform.sizeDelta = new Vector2(298f, RewardBundleImage.rectTransform.sizeDelta.y);
            }
            else if (iapPack == IapPacks.FashionRookie)
            {
                RewardBundleImage.SetSpriteAndMaterialWithName("iap4_UI_TEX");
                RewardBundleTitle.Localize("bundle.fashion_rookie");

                RewardBundleImage.rectTransform.anchoredPosition = new Vector2(RewardBundleImage.rectTransform.anchoredPosition.x, 56.09f);
                RewardBundleImage.rectTransform.sizeDelta = new Vector2(291f, RewardBundleImage.rectTransform.sizeDelta.y);
            }
            else if (iapPack == IapPacks.FashionStar)
            {
                RewardBundleImage.SetSpriteAndMaterialWithName("iap5_UI_TEX");
                RewardBundleTitle.Localize("bundle.fashion_star");

                RewardBundleImage.rectTransform.anchoredPosition = new Vector2(RewardBundleImage.rectTransform.anchoredPosition.x, 34f);
                RewardBundleImage.rectTransform.sizeDelta = new Vector2(334.2f, RewardBundleImage.rectTransform.sizeDelta.y);
            }
            else if (iapPack == IapPacks.Fashionista)
            {
                RewardBundleImage.SetSpriteAndMaterialWithName("iap6_UI_TEX");
                RewardBundleTitle.Localize("bundle.fashionista");

                RewardBundleImage.rectTransform.anchoredPosition = new Vector2(RewardBundleImage.rectTransform.anchoredPosition.x, 40.7f);
                RewardBundleImage.rectTransform.sizeDelta = new Vector2(364.9f, RewardBundleImage.rectTransform.sizeDelta.y);
            }
        }

        public void StartIntroSequenceWithDelay(float delay)
        {
            Delay = delay;

            DelayInProgress = true;

            // Start is cleared before Play so the sequence begins without it;
            // TryToPlayIntroSequence sets it once the delay has run out.
            IntroSequence.SetBoolParameter("Start", false);
            IntroSequence.Play(true, false);
        }

        public override void OnPreUpdate(float deltaTime)
        {
            base.OnPreUpdate(deltaTime);

            TryToPlayIntroSequence(deltaTime);
        }

        private void TryToPlayIntroSequence(float deltaTime)
        {
            if (!DelayInProgress)
            {
                return;
            }

            // The flip happens on the tick after Delay reaches zero or below. A 0.5 s delay with
            // 0.2 s ticks goes 0.3, 0.1, -0.1 and sets Start on the fourth tick; a delay of 0 sets
            // it on the first.
            if (Delay > 0.0f)
            {
                Delay -= deltaTime;
            }
            else
            {
                DelayInProgress = false;

                IntroSequence.SetBoolParameter("Start", true);
            }
        }
    }
}
