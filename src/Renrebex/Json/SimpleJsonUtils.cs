using SimpleJSON;

namespace Renrebex.Json
{
    public static class SimpleJsonUtils
    {
        /// <summary>
        /// The node as an array: an array as it is, a single value in an array of one, and null for
        /// a missing node.
        /// </summary>
        public static JSONArray EnsureJsonArray(JSONNode node)
        {
            if (node == null)
            {
                return null;
            }
            var array = node as JSONArray;
            if (array == null)
            {
                array = new JSONArray();
                array.Add(node);
            }
            return array;
        }
    }
}
