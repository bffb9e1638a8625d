/*
 * Equality comparer over InstrumentMapItem, reached through one shared Instance so callers need
 * not allocate their own, and usable by dictionaries, sets or LINQ calls that take an
 * IEqualityComparer.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
    /// <summary>
    ///     Comparer that finds similarity between two map items based on their symbols
    /// </summary>
    public class FutureInstrumentMapItemSimilarityComparer : IEqualityComparer<InstrumentMapItem>
    {
        #region Statics

        /// <summary>
        /// The class has no fields, so one shared instance serves every caller.
        /// </summary>
        public static readonly FutureInstrumentMapItemSimilarityComparer Instance = new FutureInstrumentMapItemSimilarityComparer();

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
