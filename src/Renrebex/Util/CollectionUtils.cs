using System.Collections;

namespace Renrebex.Util
{
    public static class CollectionUtils
    {
        /// <summary>
        /// The number of items, 0 for null.
        /// </summary>
        public static int Count(ICollection collection)
        {
            return collection == null ? 0 : collection.Count;
        }
    }
}
