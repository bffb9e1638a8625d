using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.UserSettings
{
    /// <summary>
    /// Copies of the settings' lists, so a copied setting does not share its items with the original.
    /// </summary>
    public static class MyExtensions
    {
        /// <summary>
        /// A new list of copies of the items (null stays null).
        /// </summary>
        public static List<T> Clone<T>(List<T> list)
        {
            return list?.Select(item => item is ICloneable c ? (T)c.Clone() : item).ToList();
        }
    }
}
