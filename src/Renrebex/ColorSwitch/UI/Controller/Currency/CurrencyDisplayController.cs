/*
 * Shows the player's coin balance as abbreviated text and keeps it current. Awake takes the
 * currency manager and event bus from Main, subscribes to event id -350 and renders once
 * immediately; OnDestroy unsubscribes. Each render formats CoinBalance with localized thousands
 * and millions suffixes.
 */
using UnityEngine.UI;
using Renrebex.Event;
using Renrebex.Logic;
using Renrebex.UI;

namespace Renrebex.ColorSwitch.UI.Controller.Currency
{
    public class CurrencyDisplayController : BucketUpdateBehaviour
    {
        private enum CurrencyAbbreviationMagnitudes
        {
            Thousands,
            Millions
        };
        private const string MagnitudeThousandsL10NKey = "currency_display.thousands";
        private const string MagnitudeMillionsL10NKey = "currency_display.millions";
        /// <summary>
        /// Indexed by the enum's integer value, so the order here must match
        /// CurrencyAbbreviationMagnitudes: Thousands at 0, Millions at 1.
        /// </summary>
        private readonly string[] MagnitudeKeys = { MagnitudeThousandsL10NKey, MagnitudeMillionsL10NKey };

        [UnityEngine.SerializeField]
        Text currencyText;
        [UnityEngine.SerializeField]
        bool displayIcon = true;

        CSCurrencyManager CurrencyManager;
        protected EventBus EventBus;

        protected override void Awake()
        {
            base.Awake();

            CurrencyManager = Manager<Main>.Instance.CurrencyManager;
            EventBus = Manager<Main>.Instance.EventBus;

            AddEvents();
        }

        void OnDestroy()
        {
            RemoveEvents();
        }

        void AddEvents()
        {
            EventBus.AddListener(-350, OnCurrencyUpdated);
            // Calling the handler directly with null fills the text before any event arrives; the
            // handler does not read its argument.
            OnCurrencyUpdated(null);
        }

        void RemoveEvents()
        {
            EventBus.RemoveListener(-350, OnCurrencyUpdated);
        }

        void OnCurrencyUpdated(object eventData)
        {
            var formattedCurrency = StringFormatHelper.FormatCurrencyAmountShort(CurrencyManager.CoinBalance, LocalizedMagnitude((int)CurrencyAbbreviationMagnitudes.Thousands), LocalizedMagnitude((int)CurrencyAbbreviationMagnitudes.Millions));
            if(displayIcon)
            {
                // Square brackets are not a format placeholder, so "[0] " is prefixed literally
                // before the formatted amount.
                currencyText.text = string.Format("[0] {0}", formattedCurrency);
            }
            else
            {
                currencyText.text = formattedCurrency;
            }
        }

        string LocalizedMagnitude(int magnitudeIndex)
        {
            var magnitudeKey = MagnitudeKeys[magnitudeIndex];
            return L10n.GetText(magnitudeKey);
        }
    }
}
