using System;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.HistoryManager
{
    /// <summary>
    /// Pairs a date range with an element count. Equality compares both parts.
    /// </summary>
    internal struct DataRange : IEquatable<DataRange>
    {
        public readonly DateTimeRange DateRange;
        public readonly int Count;
		
		public DataRange(DateTimeRange dateRange, int count)
        {
            DateRange = dateRange;
            Count = count;
        }

        public bool Equals(DataRange other)
        {
            return Equals(DateRange, other.DateRange) && Count == other.Count;
        }

    }
}
