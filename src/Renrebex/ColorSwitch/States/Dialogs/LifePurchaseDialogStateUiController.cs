using System;
using Bradalia.Raven;
using Renrebex.ColorSwitch.Purchasing;
using Renrebex.Purchase;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.States.Dialogs
{
    /// <summary>
    /// The life purchase dialog: the lives held, and the refill with its price in coins. Bought, the
    /// refill sequence fills the lives one by one, and the dialog is told at its end.
    /// </summary>
    public class LifePurchaseDialogStateUiController : StateSequencerUiBehaviour
    {
        [SerializeField]
        private Text LivesText;

        [SerializeField]
        private Text PriceText;

        [SerializeField]
        private GameObject BuyButton;

        [SerializeField]
        private RavenSequence RefillSequence;

        private Action OnRefilled;

        public int SetLivesText
        {
            get { return int.Parse(LivesText.text); }
            set { LivesText.text = value.ToString(); }
        }

        public void SetOffer(PurchasePack refillPack, bool canRefill)
        {
            PriceText.text = StringFormatHelper.FormatWithHairSpace(CsPurchaseHelper.GetPriceInCoins(refillPack.GridPack));
            BuyButton.SetActive(canRefill);
        }

        public void PlayRefill(int lives, Action onRefilled)
        {
            OnRefilled = onRefilled;
            RefillSequence.e_OnEndDelegate = sequence => { OnCellRefilled(lives); SeqEnd(); };
            RefillSequence.Play();
        }

        /// <summary>
        /// The cell of the life fills.
        /// </summary>
        public void OnCellRefilled(int lives)
        {
            SetLivesText = lives;
        }

        public void SeqEnd()
        {
            OnRefilled();
        }
    }
}
