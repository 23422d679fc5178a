/*
 * Fills one coin pack option in the store with its coin amount, store price and an icon chosen
 * from the pack, and attaches the pack to the purchase button as its action data.
 */
using Renrebex.ColorSwitch.Purchasing;
using Renrebex.ColorSwitch.Ui;
using Renrebex.Purchase;
using Renrebex.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.ColorSwitch.UI.Controller.Iap
{
    public class IapOptionController : MonoBehaviour
    {
        [SerializeField]
        Text Amount;

        [SerializeField]
        Text Price;

        [SerializeField]
        AtlasImage IapIcon;

        [SerializeField]
        SequenceMessageEventActionButton PurchaseButton;

        public void SetData(PurchasePack purchasePack)
        {
            Amount.text = StringFormatHelper.FormatWithHairSpace(purchasePack.GetCurrencyAmount());
            Price.text = purchasePack.StorePack.FormattedPrice;
            IapIcon.SetSpriteAndMaterialWithName(GetSpriteName(purchasePack.IapPack));

            PurchaseButton.UserActionData = purchasePack;
        }

        string GetSpriteName(IapPack iapPack)
        {
            // Maps each coin pack to one of six texture names, with the two AFewCoins packs
            // sharing the first. Any other pack yields null, which SetData passes unchanged to
            // SetSpriteAndMaterialWithName.
            if (iapPack == IapPacks.AFewCoins || iapPack == IapPacks.AFewCoinsCheaper)
            {
                return "iap1_UI_TEX";
            }
            else if (iapPack == IapPacks.CoinPurse)
            {
                return "iap2_UI_TEX";
            }
            else if (iapPack == IapPacks.PartyPurse)
            {
                return "iap3_UI_TEX";
            }
            else if (iapPack == IapPacks.Bag)
            {
                return "iap4_UI_TEX";
            }
            else if (iapPack == IapPacks.ShoppingBag)
            {
                return "iap5_UI_TEX";
            }
            else if (iapPack == IapPacks.Suitcase)
            {
                return "iap6_UI_TEX";
            }

            return null;
        }
    }
}
