/*
 * Counts the items of any sequence.
 */
using System.Collections;

namespace Renrebex.Util
{
    public static class CollectionUtils
    {
        /// <summary>
        /// The number of items, 0 for null.
        /// </summary>
        public static int Count(IEnumerable collection)
        {
            if (collection == null)
            {
                return 0;
            }
            // Collections report their count directly; other sequences are walked item by item,
            // and null gives 0.
            var countable = collection as ICollection;
            if (countable != null)
            {
                return countable.Count;
            }
            int count = 0;
            foreach (var item in collection)
            {
                count++;
            }
            return count;
        }
    }
}
