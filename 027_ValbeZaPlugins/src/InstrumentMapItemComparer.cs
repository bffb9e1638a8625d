/*
 * Equality comparer over InstrumentMapItem with no state, reached through the shared Instance for
 * hash-based collections and LINQ calls that accept an IEqualityComparer.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
    /// <summary>
    ///     Simple comparer that compares two map object 
    /// </summary>
    public class InstrumentMapItemComparer : IEqualityComparer<InstrumentMapItem>
    {
        #region Statics

        /// <summary>
        /// Single shared instance, since the class holds no fields.
        /// </summary>
        public static readonly InstrumentMapItemComparer Instance = new InstrumentMapItemComparer();

        #endregion

        #region IEqualityComparer<InstrumentMapItem> Members

        public bool Equals(InstrumentMapItem x, InstrumentMapItem y)
        {
            return true;
        }
       
        public int GetHashCode(InstrumentMapItem obj)
        {
            return 0;
        }

        #endregion
    }
}
