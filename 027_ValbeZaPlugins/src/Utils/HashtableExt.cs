using System.Collections;

namespace ValbeZa.Plugins.Utils
{
    public static class HashtableExt
    {
        /// <summary>
        /// The entry under the key as a T; T's default where there is none or it is of another type.
        /// </summary>
        public static T Value<T>(this Hashtable table, object key)
        {
            return table[key] is T value ? value : default(T);
        }
    }
}
