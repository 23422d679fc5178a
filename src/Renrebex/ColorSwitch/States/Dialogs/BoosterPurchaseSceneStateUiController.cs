/*
 * Fills and plays the booster shop dialog. Its controller sets the title, the images, and each
 * pack's price and count, then hands over the booster's button with SetSequencerData. The two
 * bought sequences take that button as their Booster actor, and PlaySequence picks one of them by
 * purchase type. When that sequence ends, the button is hit and the controller closes the dialog.
 * Booster is state shared between these two calls, so SetSequencerData must run before
 * PlaySequence.
 */
using Bradalia.Raven;
using Renrebex.ColorSwitch.UI.Controller.Boosters;
using Renrebex.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.States.Dialogs {
    /// <summary>
    /// The booster shop: a small and a big pack of one booster with their prices in coins; a bought
    /// pack's sequence flies to the booster's button.
    /// </summary>
    public class BoosterPurchaseSceneStateUiController : StateSequencerUiBehaviour {
        [SerializeField]
        private Localizer Title;

        [SerializeField]
        private AtlasImage FirstBoosterImage;

        [SerializeField]
        private AtlasImage SecondBoosterImage;

        [SerializeField]
        private Text FirstPriceText;

        [SerializeField]
        private Text FirstAmountText;

        [SerializeField]
        private Text SecondPriceText;

        [SerializeField]
        private Text SecondAmountText;

        [SerializeField]
        private GameObject Background;

        [SerializeField]
        private GameObject AllBoostersPanel;

        /// <summary>
        /// There is one sequence per pack. SetSequencerData binds each one's Booster actor
        /// parameter.
        /// </summary>
        [SerializeField]
        private RavenSequence FirstBoughtSequence;

        [SerializeField]
        private RavenSequence SecondBoughtSequence;

        /// <summary>
        /// SetSequencerData sets this field, and the bought sequence's end handler reads it. It
        /// stays null until SetSequencerData has run.
        /// </summary>
        private BoosterController Booster;

        public void SetBoosterImages(string textureName) {
            // Both packs show the same booster, so one texture name serves both images.
            FirstBoosterImage.SetSpriteAndMaterialWithName(textureName);
            SecondBoosterImage.SetSpriteAndMaterialWithName(textureName);
        }

        public void SetFirstBoosterPurchasePriceAndAmount(int price, int amount) {
            FirstPriceText.text = StringFormatHelper.FormatWithHairSpace(price);
            // The amount shows with a leading x, so 3 becomes "x3".
            FirstAmountText.text = "x" + amount;
        }

        public void SetSecondBoosterPurchasePriceAndAmount(int price, int amount) {
            SecondPriceText.text = StringFormatHelper.FormatWithHairSpace(price);
            SecondAmountText.text = "x" + amount;
        }

        public void SetTitle(string nameLocalization) {
            Title.Localize(nameLocalization);
        }

        public void SetBackgroundVisibility(bool visible) {
            Background.SetActive(visible);
        }

        public void SetAllBoostersPanelAvailability(bool available) {
            AllBoostersPanel.SetActive(available);
        }

        /// <summary>
        /// The bought sequences fly to the booster's button.
        /// </summary>
        public void SetSequencerData(BoosterController boosterController) {
            Booster = boosterController;
            FirstBoughtSequence.SetActorParameter("Booster", boosterController.gameObject);
            SecondBoughtSequence.SetActorParameter("Booster", boosterController.gameObject);
        }

        /// <summary>
        /// The bought pack's sequence plays; at its end the booster's button shows its amount and the dialog closes.
        /// </summary>
        public void PlaySequence(BoosterPurchaseSceneStateController.BoosterPurchaseType purchaseType) {
            // Any type other than First plays the second pack's sequence.
            var sequence = purchaseType == BoosterPurchaseSceneStateController.BoosterPurchaseType.First ? FirstBoughtSequence : SecondBoughtSequence;
            // Each play sets the end delegate anew, replacing the earlier one. The controller is
            // looked up the hierarchy only when the sequence ends, so this UI must sit under a
            // BoosterPurchaseSceneStateController.
            sequence.e_OnEndDelegate = ended => { Booster.OnBoosterHit(); GetComponentInParent<BoosterPurchaseSceneStateController>().CloseDialogFromSequence(); };
            sequence.Play();
        }
    }
}
