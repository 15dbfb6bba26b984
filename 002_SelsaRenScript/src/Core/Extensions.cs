using System.Collections.Generic;

namespace SelsaRen.Script.Core
{
    public static class Extensions
    {
        /// <summary>
        /// Extension method to allow rename the key in an Dictionary
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="odlKey"></param>
        /// <param name="newKey"></param>
        public static void RenameKey<TKey, TValue>(this IDictionary<TKey, TValue> dic, TKey odlKey, TKey newKey)
        {
            // A key already renamed (the caller renames on every row) is left as it is.
            TValue value;
            if (!dic.TryGetValue(odlKey, out value))
                return;
            dic.Remove(odlKey);
            // The indexer overwrites any entry already stored under the new key instead of
            // throwing.
            dic[newKey] = value;
        }
    }
}
