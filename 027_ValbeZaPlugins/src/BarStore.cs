using ValbeZa.Plugins;
using System;
using System.Collections.Generic;

namespace ValbeZa.Helper
{
    [System.Diagnostics.DebuggerDisplay("Bars: {Instrument} {TimeFrame}")]
    public class BarStore : List<Bar>, IBarStore
    {
        #region Private members

        readonly IInstrument instrument;
        readonly ITimeFrame timeFrame;
        bool isMarketTimeOnly;
        long totalTicks;
        int ticks4LastBar;
        DateTime lastTickTime;
        DateTime partialBarTime;
        Plugins.Bars.IBarBuilder barBuilder;
        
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

        public ITimeFrame TimeFrame
        {
            get { return timeFrame; }
        }

        public bool IsMarketTimeOnly
        {
            get { return isMarketTimeOnly; }
            set { isMarketTimeOnly = value; }
        }

        /// <summary>
        /// Reads 0 and ignores writes, so tick counts never accumulate.
        /// </summary>
        public long TotalTicks
        {
            get { return 0; }
            set { }
        }

        public int Ticks4LastBar
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Unlike most properties, this and PartialBarTime read their fields, but the setters never
        /// write them, so both stay DateTime.MinValue.
        /// </summary>
        public DateTime LastTickTime
        {
            get => lastTickTime;
            set { }
        }
        
        public DateTime PartialBarTime
        {
            get => partialBarTime;
            set { }
        }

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
        /// Always 0 whatever the timestamp, even on an empty list.
        /// </summary>
        public int BinarySearch(DateTime timestamp)
        {
            return 0;
        }

        public void ApplyUpdate(BarsStoreIncrementalUpdate update)
        {
        }
        
        public void RemoveFromStart(int count)
        {
            RemoveRange(0, Math.Min(count, Count));
        }
        
        public IBarStore Clone()
        {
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

        }

        public ValbeZa.Plugins.Utils.IDateTimeRange GetDataRange()
        {
            return Count == 0 ? null : new ValbeZa.Plugins.Utils.DateTimeRange(this[0].Timestamp, this[Count - 1].Timestamp);
        }

        public string ToTraceString()
        {
            return null;
        }

        public void SetTagFromDatafeed(IDatafeed datafeed, object tag)
        {
            this.tag = tag;
        }

        public void SyncWithBuilder(Plugins.Bars.IBarBuilder builder)
        {
        }

        /// <summary>
        /// Hides List.Clear without calling it, so stored bars remain; through a List reference the
        /// base Clear still runs.
        /// </summary>
        public new void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// Always reports 0 bars removed and leaves the list unchanged.
        /// </summary>
        public int Trim(int minCountToPerformTrim, int leaveCount)
        {
            return 0;
        }

        public void EnsureOrder(DataSortOrder sortOrder, int numOfElementsToCheck = 0)
        {
        }

        #endregion

        #region IBarStore

        /// <summary>
        /// Explicit members apply only through an IBarStore reference; this capacity reads 0 and
        /// ignores writes.
        /// </summary>
        int IBarStore.Capacity
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Adds nothing through IBarStore, while List.AddRange on a class reference still adds.
        /// </summary>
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
            return 0;
        }

        int IBarStore.BinarySearch(int index, int count, Bar bar, IComparer<Bar> comparer)
        {
            return 0;
        }

        void IBarStore.Sort(Comparison<Bar> comparison)
        {
            Sort(comparison);
        }

        void IBarStore.TrimExcess()
        {
        }

        #endregion
    }
}
