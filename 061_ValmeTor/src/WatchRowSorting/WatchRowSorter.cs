using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace WatchRowSorting
{
    /// <summary>
    /// Orders watch-list rows and supplies the sort settings the watch control asks for. It takes
    /// next-earnings dates keyed by instrument.
    /// </summary>
    internal sealed class WatchRowSorter : IWatchControlRowsOrderHandler, IComparer<IRow>
    {
        private readonly SortOrder _sortOrder;

        /// <summary>
        /// Readonly reference to the dictionary passed in, keyed by instrument.
        /// </summary>
        private readonly Dictionary<IInstrument, DateTime> _nextEarningsDates;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WatchRowSorter(Dictionary<IInstrument, DateTime> nextEarningsDates)
        {
            _nextEarningsDates = nextEarningsDates;
            _sortOrder = SortOrder.Ascending;
            _sortEnabled = true;
        }

        private bool _sortEnabled;
        private TimeSpan _resortTimeout;

        /// <summary>
        /// Compares two rows and returns an integer indicating their relative order.
        /// </summary>
        /// <param name="row1">The first row for comparison.</param>
        /// <param name="row2">The second row for comparison.</param>
        /// <returns>
        /// Less than 0 if row1 is less than row2, 
        /// 0 if row1 equals row2, and 
        /// Greater than 0 if row1 is greater than row2.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(IRow row1, IRow row2)
        {
            // The watch-list sort depends on a consistent order here: the same pair always gives
            // the same sign, and swapping the rows flips it. Rows by their instrument's next earnings
            // date; rows without one come last, by symbol.
            DateTime date1, date2;
            bool has1 = row1?.Instrument != null && _nextEarningsDates.TryGetValue(row1.Instrument, out date1);
            bool has2 = row2?.Instrument != null && _nextEarningsDates.TryGetValue(row2.Instrument, out date2);
            if (has1 != has2)
                return has1 ? -1 : 1;
            int result = has1 ? _nextEarningsDates[row1.Instrument].CompareTo(_nextEarningsDates[row2.Instrument]) : 0;
            if (result == 0)
                result = string.CompareOrdinal(row1?.Instrument?.Symbol, row2?.Instrument?.Symbol);
            return _sortOrder == SortOrder.Descending ? -result : result;
        }

        public List<WatchControlSortItem> SortItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => new List<WatchControlSortItem>();
        }

        public bool SortEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _sortEnabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _sortEnabled = value; }
        }

        /// <summary>
        /// Time span the watch control uses for its resort timeout.
        /// </summary>
        public TimeSpan ResortTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _resortTimeout; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _resortTimeout = value; }
        }
    }
}
