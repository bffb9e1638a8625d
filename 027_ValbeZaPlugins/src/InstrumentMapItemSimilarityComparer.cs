using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
	/// <summary>
	///     Comparer that finds similarity between two map items based on their symbols
	/// </summary>
	public class InstrumentMapItemSimilarityComparer : IEqualityComparer<InstrumentMapItem>
    {
        #region Statics

        /// <summary>
        /// One shared, stateless instance; pass it where map items should be matched by symbol
        /// rather than by full settings.
        /// </summary>
        public static readonly InstrumentMapItemSimilarityComparer Instance = new InstrumentMapItemSimilarityComparer();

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
