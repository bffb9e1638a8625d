/*
 * Keeps the bars of one instrument and time frame in a List<Bar>, with tick counts and times
 * alongside. ApplyUpdate merges each incoming bar by timestamp: it appends when the bar is newer
 * than the last one, and otherwise locates it with a binary search. That search needs ascending
 * order, which EnsureOrder can restore. Trim and RemoveFromStart drop the oldest bars from the
 * front. The explicit IBarStore members forward to the inherited list methods.
 */
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Helper
{
    [System.Diagnostics.DebuggerDisplay("Bars: {Instrument} {TimeFrame}")]
    public class BarStore : List<Bar>, IBarStore
    {
        #region Private members

        /// <summary>
        /// Fixed at construction; CloneEmpty passes both instrument and time frame on to the new
        /// store.
        /// </summary>
        readonly IInstrument instrument;
        readonly ITimeFrame timeFrame;
        bool isMarketTimeOnly;
        /// <summary>
        /// Set by ApplyUpdate and SyncTicksInfo; Clear zeroes totalTicks and ticks4LastBar but
        /// leaves lastTickTime and partialBarTime unchanged.
        /// </summary>
        long totalTicks;
        int ticks4LastBar;
        DateTime lastTickTime;
        DateTime partialBarTime;
        Plugins.Bars.IBarBuilder barBuilder;
        
        /// <summary>
        /// CloneEmpty hands this same object to the new store.
        /// </summary>
        object tag;  // Datafeed bar tag

        #endregion

        #region Constructors

        public BarStore(IInstrument instrument, ITimeFrame tf)
        {
            this.instrument = instrument;
            this.timeFrame = tf;
        }

        #endregion

        #region Properties

        public IInstrument Instrument
        {
            get { return instrument; }
        }

        public DateTime StartDate { get; set; }

        public ITimeFrame TimeFrame
        {
            get { return timeFrame; }
        }

        public bool IsMarketTimeOnly
        {
            get { return isMarketTimeOnly; }
            set { isMarketTimeOnly = value; }
        }

        public long TotalTicks
        {
            get { return totalTicks; }
            set { totalTicks = value; }
        }

        public int Ticks4LastBar
        {
            get { return ticks4LastBar; }
            set { ticks4LastBar = value; }
        }

        public DateTime LastTickTime
        {
            get => lastTickTime;
            set => lastTickTime = value;
        }
        
        public DateTime PartialBarTime
        {
            get => partialBarTime;
            set => partialBarTime = value;
        }

        public DatafeedRequestStatus Status { get; set; }

        public Plugins.Bars.IBarBuilder BarBuilder
        {
            get { return barBuilder; }
            set { barBuilder = value; }
        }
        
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The index of the bar of the timestamp in the ascending store, or the bitwise complement of the
        /// index it would take, as List.BinarySearch.
        /// </summary>
        public int BinarySearch(DateTime timestamp)
        {
            // A probe Bar carrying only the timestamp is compared with Bar.TimestampComparer; the
            // result is meaningful only while the bars are ascending.
            return BinarySearch(new Bar { Timestamp = timestamp }, Bar.TimestampComparer);
        }

        /// <summary>
        /// The update's bar replaces the last bar of its timestamp, or is added after it, or put in its place
        /// among the older bars; the tick counts and the last tick time follow the update.
        /// </summary>
        public void ApplyUpdate(BarsStoreIncrementalUpdate update)
        {
            var bar = update.Bar;
            // Fast path: a bar newer than the last one is appended without searching, e.g. last
            // 10:00 and update 10:05 gives Add.
            if (Count == 0 || this[Count - 1].Timestamp < bar.Timestamp)
                Add(bar);
            else
            {
                // With bars 09:00 and 10:00, an update of 10:00 returns 1 and replaces that bar,
                // while 09:30 returns ~1 (-2) and is inserted at 1.
                var index = BinarySearch(bar.Timestamp);
                if (index >= 0)
                    this[index] = bar;
                else
                    Insert(~index, bar);
            }

            ticks4LastBar = update.Ticks4LastBar;
            totalTicks = update.TotalTicks;
            // Taken from the store's last bar, not from the update, so inserting an older bar
            // leaves it at the newest timestamp.
            partialBarTime = this[Count - 1].Timestamp;
            // An update without a quote keeps the previous last tick time.
            if (update.Quote != null)
                lastTickTime = update.Quote.Timestamp;
        }
        
        public void RemoveFromStart(int count)
        {
            // Clamping lets a count above Count empty the store instead of throwing.
            RemoveRange(0, Math.Min(count, Count));
        }
        
        public IBarStore Clone()
        {
            // Only the bars and the settings copied by CloneEmpty carry over; tick counts, times,
            // StartDate and Status start at their defaults.
            var store = (BarStore)CloneEmpty();
            store.AddRange(this);
            return store;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public IBarStore CloneEmpty()
        {
            return new BarStore(instrument, timeFrame) { IsMarketTimeOnly = isMarketTimeOnly, BarBuilder = barBuilder, Tag = tag };
        }

        public void SyncTicksInfo(IBarStore source, bool syncTotal = true)
        {
            ticks4LastBar = source.Ticks4LastBar;
            lastTickTime = source.LastTickTime;
            partialBarTime = source.PartialBarTime;
            // With syncTotal false the store keeps its own total while taking the other tick
            // values.
            if (syncTotal)
                totalTicks = source.TotalTicks;
        }

        public ValbeZa.Plugins.Utils.IDateTimeRange GetDataRange()
        {
            // Null when empty; the range is earliest to latest only while the bars are ascending.
            return Count == 0 ? null : new ValbeZa.Plugins.Utils.DateTimeRange(this[0].Timestamp, this[Count - 1].Timestamp);
        }

        public string ToTraceString()
        {
            return Count == 0
                ? $"{instrument} {timeFrame}: no bars"
                : $"{instrument} {timeFrame}: {Count} bars {this[0].Timestamp:yyyy-MM-dd HH:mm:ss} - {this[Count - 1].Timestamp:yyyy-MM-dd HH:mm:ss}, ticks {totalTicks}";
        }

        public void SetTagFromDatafeed(IDatafeed datafeed, object tag)
        {
            this.tag = tag;
        }

        public void SyncWithBuilder(Plugins.Bars.IBarBuilder builder)
        {
            barBuilder = builder;
        }

        /// <summary>
        /// Removes the bars and the tick counts.
        /// </summary>
        public new void Clear()
        {
            // This hides List.Clear, so a call through a List<Bar> reference clears the bars
            // without resetting the counts.
            base.Clear();
            totalTicks = 0;
            ticks4LastBar = 0;
        }

        /// <summary>
        /// Once the store holds at least minCountToPerformTrim bars, the oldest are removed so that
        /// leaveCount remain; returns how many were removed.
        /// </summary>
        public int Trim(int minCountToPerformTrim, int leaveCount)
        {
            // Example: Count 1200, minCountToPerformTrim 1000, leaveCount 800 removes 400; Count
            // 900 removes nothing.
            if (Count < minCountToPerformTrim || Count <= leaveCount)
                return 0;

            // A negative leaveCount counts as 0, so every bar is removed.
            var removed = Count - Math.Max(0, leaveCount);
            RemoveRange(0, removed);
            return removed;
        }

        /// <summary>
        /// Sorts the bars by time when the first numOfElementsToCheck of them (all for 0) are out of the order;
        /// the NoDuplicates orders also drop the bars of a repeated timestamp, the later one staying.
        /// </summary>
        public void EnsureOrder(DataSortOrder sortOrder, int numOfElementsToCheck = 0)
        {
            var descending = sortOrder == DataSortOrder.Descending || sortOrder == DataSortOrder.DescendingNoDuplicates;
            var noDuplicates = sortOrder == DataSortOrder.AscendingNoDuplicates || sortOrder == DataSortOrder.DescendingNoDuplicates;
            // A positive numOfElementsToCheck checks only that prefix, so disorder further on goes
            // unnoticed and no sort happens.
            var last = numOfElementsToCheck <= 0 ? Count : Math.Min(Count, numOfElementsToCheck);
            var ordered = true;
            for (var i = 1; i < last && ordered; i++)
            {
                // Multiplying by -1 lets one test serve both directions; equal timestamps pass
                // only when duplicates are allowed.
                var compare = DateTime.Compare(this[i - 1].Timestamp, this[i].Timestamp) * (descending ? -1 : 1);
                ordered = compare < 0 || (compare == 0 && !noDuplicates);
            }

            if (ordered)
                return;

            var bars = new List<Bar>(this);
            // OrderBy is stable and GroupBy keeps the source order within each group, so Last is
            // the bar later in the store: two 10:00 bars at indices 2 and 5 leave the one from 5.
            var sorted = (descending ? bars.OrderByDescending(b => b.Timestamp) : bars.OrderBy(b => b.Timestamp)).ToList();
            if (noDuplicates)
                sorted = sorted.GroupBy(b => b.Timestamp).Select(g => g.Last()).ToList();
            // base.Clear rather than this Clear, so reordering keeps the tick counts.
            base.Clear();
            AddRange(sorted);
        }

        #endregion

        #region IBarStore

        /// <summary>
        /// The explicit IBarStore members expose the inherited List&lt;Bar&gt; operations
        /// unchanged.
        /// </summary>
        int IBarStore.Capacity
        {
            get { return Capacity; }
            set { Capacity = value; }
        }

        void IBarStore.AddRange(IEnumerable<Bar> bars)
        {
            AddRange(bars);
        }

        void IBarStore.InsertRange(int index, IEnumerable<Bar> bars)
        {
            InsertRange(index, bars);
        }

        void IBarStore.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void IBarStore.Reverse()
        {
            Reverse();
        }

        int IBarStore.BinarySearch(Bar bar, IComparer<Bar> comparer)
        {
            return BinarySearch(bar, comparer);
        }

        int IBarStore.BinarySearch(int index, int count, Bar bar, IComparer<Bar> comparer)
        {
            return BinarySearch(index, count, bar, comparer);
        }

        void IBarStore.Sort(Comparison<Bar> comparison)
        {
            Sort(comparison);
        }

        void IBarStore.TrimExcess()
        {
            TrimExcess();
        }

        #endregion
    }
}
