/*
 * String checks and joining.
 */
using System.Collections;
using System.Text;

namespace Renrebex.Util
{
    public static class StringUtils
    {
        /// <summary>
        /// HasText is false for null, "" and whitespace-only strings such as "   ".
        /// </summary>
        public static bool HasText(string text)
        {
            return !string.IsNullOrEmpty(text) && text.Trim().Length > 0;
        }

        public static string CollectionToCommaDelimitedString(IEnumerable collection)
        {
            return CollectionToDelimitedString(collection, ",");
        }

        /// <summary>
        /// Joins items with the delimiter between them, so [1, 2, 3] gives "1,2,3". A null
        /// collection gives "". Because the delimiter is added only once the builder holds text,
        /// ["", "a"] gives "a".
        /// </summary>
        public static string CollectionToDelimitedString(IEnumerable collection, string delimiter)
        {
            if (collection == null)
            {
                return string.Empty;
            }
            var builder = new StringBuilder();
            foreach (var item in collection)
            {
                if (builder.Length > 0)
                {
                    builder.Append(delimiter);
                }
                builder.Append(item);
            }
            return builder.ToString();
        }
    }
}
