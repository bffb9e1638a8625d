using System.Collections.Generic;

namespace ValbeZa.Helper
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// The value of the key, or the type's default when the dictionary is null or lacks the key.
        /// </summary>
        public static TValue GetSafety<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return dictionary != null && key != null && dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }
    }
}
