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
        }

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
            // the same sign, and swapping the rows flips it.
            return 0;
        }

        public List<WatchControlSortItem> SortItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => null;
        }

        public bool SortEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Time span the watch control uses for its resort timeout.
        /// </summary>
        public TimeSpan ResortTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return TimeSpan.Zero; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
    }
}
