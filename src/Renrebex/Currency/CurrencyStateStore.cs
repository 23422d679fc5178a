/*
 * Interface pairing loading and saving of a CurrencyState value.
 */
namespace Renrebex.Currency {
    public interface CurrencyStateStore {
        CurrencyState LoadCurrencyState();
        void SaveCurrencyState(CurrencyState currencyState);
    }
}
