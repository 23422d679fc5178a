using System.Globalization;

namespace Renrebex.ColorSwitch {
    public static class StringFormatHelper {
        private const char HairSpace = '\u200A';

        /// <summary>
        /// Groups the thousands with hair spaces: 12 345.
        /// </summary>
        public static string FormatWithHairSpace(int value) {
            return value.ToString("#,0", CultureInfo.InvariantCulture).Replace(',', HairSpace);
        }

        /// <summary>
        /// Up to 9 999 in full, then in thousands (12K) and millions (3.4M) with the given suffixes.
        /// </summary>
        public static string FormatCurrencyAmountShort(int value, string thousands, string millions) {
            if (value >= 1000000) {
                return (value / 1000000f).ToString("0.#", CultureInfo.InvariantCulture) + millions;
            }
            if (value >= 10000) {
                return (value / 1000) + thousands;
            }
            return FormatWithHairSpace(value);
        }
    }
}
