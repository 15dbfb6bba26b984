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
            // The value is read before the removal, so a missing old key throws here and leaves
            // the dictionary unchanged.
            TValue value = dic[odlKey];
            dic.Remove(odlKey);
            // The indexer overwrites any entry already stored under the new key instead of
            // throwing.
            dic[newKey] = value;
        }
    }
}
