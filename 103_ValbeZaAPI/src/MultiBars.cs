/*
 * Holds several bar sets, each for an instrument and time frame, and lets calculation code reach
 * them by position, by time frame, or by instrument and time frame. AddBars wraps each bar set in
 * a TFBars item and appends it to an insertion-ordered list and to a second list that is re-sorted
 * by time frame whenever it is read by position. Keyed lookups scan the insertion-ordered list.
 * The lazily built per-field collections (opens, closes, times and so on) and the
 * processing-bar-index collection call back into the owner on every access, so they always show
 * the current items. SetIndexes only updates items it can find, so it has to run after the bars
 * are added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ValbeZa.API;
using ValbeZa.Plugins;

// ReSharper disable once CheckNamespace
namespace ValbeZa.API
{
    /// <summary>
    /// The first bar set passed to AddBars becomes the main item, and lookups that take only a time
    /// frame search the instrument given by DefaultInstrument.
    /// </summary>
    public sealed class MultiBars : IMultiBars, ISeriesCollection<IMultiBarsItem>
    {
        public IMultiBarsItem MainBarsItem
        {
            get
            {
                // Null until the first AddBars call. After that it stays the first item added,
                // because AddBars sets it only while no items are held.
                return this._mainItem;
            }
        }

        public IApiDataCombine DataCombine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._dataCombine;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // DefaultInstrument reads this on every call, so replacing it changes which
                // instrument GetBars(tf), GetProcessingBarIndex(tf), GetBarsItem(tf) and
                // IsBarsExists(tf) search for.
                this._dataCombine = value;
            }
        }

        public IApiDataCombine ParentDataCombine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._parentDataCombine;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only stored and returned here; no lookup in this class reads it.
                this._parentDataCombine = value;
            }
        }

        public ISeriesCollection<IBars> BarsArray
        {
            get
            {
                // Each of these properties builds its collection on first read and returns the
                // cached one afterwards. The collection holds no copies, so bars added later show
                // up in it.
                return GetOrCreateCollection<ISeriesCollection<IBars>, IBars>(VariusType.Bars, CreateBarsArray);
            }
        }

        public ISeriesCollection<IDataSeries> Opens
        {
            get
            {
                return GetOrCreateCollection<ISeriesCollection<IDataSeries>, IDataSeries>(VariusType.Open, CreateOpens);
            }
        }

        public ISeriesCollection<IDataSeries> Highs
        {
            get
            {
                return GetOrCreateCollection<ISeriesCollection<IDataSeries>, IDataSeries>(VariusType.High, CreateHighs);
            }
        }

        public ISeriesCollection<IDataSeries> Lows
        {
            get
            {
                return GetOrCreateCollection<ISeriesCollection<IDataSeries>, IDataSeries>(VariusType.Low, CreateLows);
            }
        }

        public ISeriesCollection<IDataSeries> Closes
        {
            get
            {
                return GetOrCreateCollection<ISeriesCollection<IDataSeries>, IDataSeries>(VariusType.Close, CreateCloses);
            }
        }

        public ISeriesCollection<IDataSeries> Medians
        {
            get
            {
                return GetOrCreateCollection<ISeriesCollection<IDataSeries>, IDataSeries>(VariusType.Median, CreateMedians);
            }
        }

        public ISeriesCollection<IDataSeries> Typicals
        {
            get
            {
                return GetOrCreateCollection<ISeriesCollection<IDataSeries>, IDataSeries>(VariusType.Typical, CreateTypicals);
            }
        }

        public ISeriesCollection<IDataSeries> Weighteds
        {
            get
            {
                return GetOrCreateCollection<ISeriesCollection<IDataSeries>, IDataSeries>(VariusType.Weighted, CreateWeighteds);
            }
        }

        public ISeriesCollection<IDataSeries> Volumes
        {
            get
            {
                return GetOrCreateCollection<ISeriesCollection<IDataSeries>, IDataSeries>(VariusType.Volume, CreateVolumes);
            }
        }

        public ISeriesCollection<ITimeSeries> Times
        {
            get
            {
                return GetOrCreateCollection<ISeriesCollection<ITimeSeries>, ITimeSeries>(VariusType.Time, CreateTimes);
            }
        }

        public ISeriesCollection<IInstrument> Instruments
        {
            get
            {
                return GetOrCreateCollection<ISeriesCollection<IInstrument>, IInstrument>(VariusType.Instrument, CreateInstruments);
            }
        }

        public ISeriesCollection<ITimeFrame> TimeFrames
        {
            get
            {
                return GetOrCreateCollection<ISeriesCollection<ITimeFrame>, ITimeFrame>(VariusType.TimeFrame, CreateTimeFrames);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TCollection GetOrCreateCollection<TCollection, TItem>(VariusType type, Func<TCollection> factory) where TCollection : class, ISeriesCollection<TItem>
        {
            TCollection collection;
            // A slot that was never filled holds a default CacheEntry whose Value is null, so the
            // as-cast yields null and the factory runs. A slot holding an object of another
            // collection type would also be rebuilt.
            if ((collection = this._cache[(int)type].Value as TCollection) == null)
            {
                collection = factory();
                // The slot index is the enum value, so VariusType members must stay numbered from
                // zero without gaps to fit the array sized by Enum.GetValues.
                this._cache[(int)type] = new CacheEntry(type, collection);
            }
            return collection;
        }

        public ISeriesCollection<int> ProcessingBarIndexes
        {
            get
            {
                // Built once on first read and kept in its own field rather than in _cache,
                // because it is not one of the VariusType kinds.
                return this._processingBarIndexes ?? (this._processingBarIndexes = new ProcessingBarIndexCollection(this));
            }
        }

        /// <summary>
        /// Every read of this property re-sorts the shared list in place by time frame, so
        /// positional access always sees ascending time-frame order. This order differs from insertion
        /// order, which the enumerator, IndexOf and Contains use. Position 0 here need not be
        /// MainBarsItem.
        /// </summary>
        internal List<MultiBars.TFBars> SortedBarsItems
        {
            get
            {
                if (this._sortedItems.Count > 1)
                {
                    // List.Sort is not stable, so items that share a time frame, such as two
                    // instruments on one time frame, may change places between reads.
                    this._sortedItems.Sort((x, y) => x.Bars.TimeFrame.CompareTo(y.Bars.TimeFrame));
                }
                return this._sortedItems;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MultiBars(IApiDataCombine dataCombine, IApiDataCombine parentDataCombine)
        {
            // Items start empty. Bars are added later with AddBars, and until then MainBarsItem is
            // null.
            this._dataCombine = dataCombine;
            this._parentDataCombine = parentDataCombine;
        }

        /// <summary>
        /// Chains through the three-argument overload with no parent calculation unit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MultiBars(IApiDataCombine dataCombine, IMultiBars multiBars)
            : this(dataCombine, (IApiDataCombine)null, multiBars)
        {
        }

        /// <summary>
        /// Forwards to the two-argument constructor, which stores only the two calculation units.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MultiBars(IApiDataCombine dataCombine, IApiDataCombine parentDataCombine, IMultiBars multiBars)
            : this(dataCombine, parentDataCombine)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MultiBars(IApiDataCombine dataCombine, IApiDataCombine parentDataCombine, IMultiBars multiBars, IInstrument instrument, ITimeFrame tf)
            : this(dataCombine, parentDataCombine, multiBars)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Bars ToBars(MultiBars.TFBars item)
        {
            // Throws InvalidCastException when the item holds an IBars that is not the API Bars
            // class.
            return (Bars)item.Bars;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBars(IBars bars)
        {
            // CreateItem links an API Bars back to its new item before the item is stored
            // anywhere.
            MultiBars.TFBars item = this.CreateItem(bars);
            int num = this._itemsArray.Length;
            MultiBars.TFBars[] tfBarsArray = new MultiBars.TFBars[num + 1];
            if (num > 0)
            {
                Array.Copy((Array)this._itemsArray, (Array)tfBarsArray, num);
            }
            // The new item goes at the end of a copy one slot longer. With three items already
            // held, num is 3, the copy has length 4 and the item lands at index 3.
            int index = num;
            MultiBars.TFBars tfBars1 = item;
            tfBarsArray[index] = tfBars1;
            this._itemsArray = tfBarsArray;
            // Only the first bar set added becomes the main item; later additions never replace
            // it.
            if (num == 0)
                this._mainItem = item;
            // The same object goes into both lists, so the insertion-ordered list and the sorted
            // list always hold the same items, only in different orders.
            this._items.Add(item);
            this._sortedItems.Add(item);
        }

        /// <summary>
        /// Each entry of the list is applied to the item of its instrument and time frame, which
        /// gets the entry's position as its series index. A null or empty list, or an entry that
        /// matches no added bars, leaves the items unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetIndexes(IList<BarsSeriesInfoBase> series)
        {
            if (series == null || series.Count == 0)
                return;
            for (int i = 0; i < series.Count; i++)
            {
                // A fresh matcher for each entry supplies the predicate for List.Find, which
                // returns the first item in insertion order whose instrument and time frame equal
                // the entry's.
                MultiBars.SeriesMatcher matcher = new MultiBars.SeriesMatcher();
                matcher.Series = series[i];
                MultiBars.TFBars tfBars = this._items.Find(new Predicate<MultiBars.TFBars>(matcher.Matches));
                if (tfBars == null)
                    continue;
                // If two entries match the same item, the later one overwrites the earlier. For
                // entries [A M5, A H1], the M5 item gets series index 0 and the H1 item gets 1.
                tfBars.ProcessingBarSeriesIndex = i;
                tfBars.ProcessingBarIndexInternal = matcher.Series.ProcessingBarIndex;
            }
        }

        /// <summary>
        /// FindItem returns null for an unknown timeframe, so reading .Bars then throws
        /// NullReferenceException rather than returning null. Use IsBarsExists first when absence
        /// is expected. This applies to the other .Bars and ProcessingBarIndexInternal lookups
        /// below as well.
        /// </summary>
        /// <summary>
        /// The instrument of the calculation unit, or of the main bars when the bars were built with no unit.
        /// </summary>
        private IInstrument DefaultInstrument
        {
            // When a calculation unit is present, its instrument is used even if the main bars are
            // on another instrument. With no unit and no bars added, the result is null.
            get { return DataCombine != null ? DataCombine.Instrument : _mainItem?.Bars?.Instrument; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBars GetBars(ITimeFrame tf)
        {
            // With no instrument given, the instrument defaults to DefaultInstrument.
            return (IBars)this.FindItem(DefaultInstrument, tf).Bars;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBars GetBars(IInstrument instrument, ITimeFrame tf)
        {
            return (IBars)this.FindItem(instrument, tf).Bars;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetProcessingBarIndex(ITimeFrame tf)
        {
            // Returns the value SetIndexes last copied into the matching item, or zero, the
            // field's default, if SetIndexes has not set it.
            return this.FindItem(DefaultInstrument, tf).ProcessingBarIndexInternal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetProcessingBarIndex(IInstrument instrument, ITimeFrame tf)
        {
            return this.FindItem(instrument, tf).ProcessingBarIndexInternal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IMultiBarsItem GetBarsItem(ITimeFrame tf)
        {
            return this.FindBarsItem(DefaultInstrument, tf, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IMultiBarsItem GetBarsItem(string symbol, ITimeFrame tf)
        {
            // The symbol is resolved against the global instrument list, taking the first
            // instrument with an equal Symbol. If no instrument has that symbol, null is passed on
            // and FindBarsItem handles that null instrument like any other key.
            return this.FindBarsItem(CoreInstanse.Current.InstrumentManager.Instruments.FirstOrDefault<IInstrument>((Func<IInstrument, bool>)(i => i.Symbol == symbol)), tf, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IMultiBarsItem GetBarsItem(IInstrument instrument, ITimeFrame tf)
        {
            return this.FindBarsItem(instrument, tf, false);
        }

        /// <summary>
        /// With allowMissing false, which every shown caller passes, a missing pair raises the
        /// ArgumentException instead of returning null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IMultiBarsItem FindBarsItem(IInstrument instrument, ITimeFrame tf, bool allowMissing)
        {
            IMultiBarsItem multiBarsItem;
            // FindItem returns null both for a pair that is not held and for a search that threw,
            // so both cases reach this branch.
            if ((multiBarsItem = (IMultiBarsItem)this.FindItem(instrument, tf)) == null)
            {
                if (allowMissing)
                    multiBarsItem = (IMultiBarsItem)null;
                else
                    throw new ArgumentException("No bars for " + instrument + " " + tf);
            }
            return multiBarsItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private MultiBars.TFBars FindItem(IInstrument instrument, ITimeFrame tf)
        {
            MultiBars.TFBars tfBars = (MultiBars.TFBars)null;
            // Any exception thrown during the search, for example from an item whose bars or
            // instrument is null, is caught here, and null is returned as if nothing matched.
            try
            {
                // Scans in insertion order and stops at the first item whose instrument and time
                // frame both Equal the arguments, so what counts as the same pair depends on those
                // types' Equals.
                tfBars = (MultiBars.TFBars)this._items.FirstOrDefault<TFBars>(
                    (Func<MultiBars.TFBars, bool>)(mb => mb.Bars.Instrument.Equals(instrument) && mb.Bars.TimeFrame.Equals(tf)));
            }
            catch
            {
            }
            return tfBars;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsBarsExists(IInstrument instrument, ITimeFrame tf)
        {
            // Returns false wherever FindItem returns null, so it answers without the
            // ArgumentException or NullReferenceException that the lookups above can raise.
            return this.FindItem(instrument, tf) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsBarsExists(ITimeFrame tf)
        {
            return this.FindItem(DefaultInstrument, tf) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private MultiBars.TFBars CreateItem(IBars bars)
        {
            MultiBars.TFBars item = new MultiBars.TFBars(this);
            item.Bars = bars;
            // Only the API Bars class gets the back-reference; other IBars implementations are
            // wrapped without it.
            Bars apiBars = bars as Bars;
            if (apiBars != null)
                apiBars.MultiBarsItem = item;
            return item;
        }

        /// <summary>
        /// Grows by one slot on every AddBars; its first element is the main item.
        /// </summary>
        private MultiBars.TFBars[] _itemsArray = new MultiBars.TFBars[0];

        private MultiBars.TFBars _mainItem;

        private readonly List<MultiBars.TFBars> _items = new List<MultiBars.TFBars>();

        private readonly List<MultiBars.TFBars> _sortedItems = new List<MultiBars.TFBars>();

        /// <summary>
        /// One slot for each VariusType value, twelve in all, holding the lazily built per-field
        /// collections.
        /// </summary>
        private MultiBars.CacheEntry[] _cache = new MultiBars.CacheEntry[Enum.GetValues(typeof(MultiBars.VariusType)).Length];

        private MultiBars.ProcessingBarIndexCollection _processingBarIndexes;

        private IApiDataCombine _parentDataCombine;

        private IApiDataCombine _dataCombine;

        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // AddBars keeps every bar set it is given, so adding the same instrument and time
                // frame twice counts twice.
                return this._items.Count;
            }
        }

        public IMultiBarsItem this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each read re-sorts through SortedBarsItems. An index outside 0 to Count-1 raises
                // ArgumentOutOfRangeException from the list.
                return (IMultiBarsItem)this.SortedBarsItems[index];
            }
        }

        public IMultiBarsItem this[ITimeFrame timeFrame]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws ArgumentException, not null, when the default instrument has no bars on
                // this time frame.
                return (IMultiBarsItem)this.GetBarsItem(timeFrame);
            }
        }

        public IMultiBarsItem this[IInstrument instrument, ITimeFrame timeFrame]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (IMultiBarsItem)this.GetBarsItem(instrument, timeFrame);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(IMultiBarsItem item)
        {
            // The cast throws InvalidCastException for an IMultiBarsItem that is not this class's
            // own item type. A null item casts to null and gives false.
            return this._items.Contains((MultiBars.TFBars)item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(IMultiBarsItem item)
        {
            // Returns the insertion position, which need not match the positional indexer. If item
            // B was added before item A and A's time frame sorts first, IndexOf(A) is 1 while
            // this[0] returns A.
            return this._items.IndexOf((MultiBars.TFBars)item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<IMultiBarsItem> GetEnumerator()
        {
            // Enumerates the live list, so adding bars during enumeration makes the enumerator
            // throw InvalidOperationException on its next step.
            return ((IEnumerable<IMultiBarsItem>)this._items).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (IEnumerator)((IEnumerable<IMultiBarsItem>)this).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISeriesCollection<IBars> CreateBarsArray()
        {
            // Each factory passes the kind that Select later switches on. The kind must match the
            // type argument, or Select's cast fails.
            return new SeriesCollection<IBars>(this, VariusType.Bars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISeriesCollection<IDataSeries> CreateOpens()
        {
            return new SeriesCollection<IDataSeries>(this, VariusType.Open);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISeriesCollection<IDataSeries> CreateHighs()
        {
            return new SeriesCollection<IDataSeries>(this, VariusType.High);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISeriesCollection<IDataSeries> CreateLows()
        {
            return new SeriesCollection<IDataSeries>(this, VariusType.Low);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISeriesCollection<IDataSeries> CreateCloses()
        {
            return new SeriesCollection<IDataSeries>(this, VariusType.Close);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISeriesCollection<IDataSeries> CreateMedians()
        {
            return new SeriesCollection<IDataSeries>(this, VariusType.Median);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISeriesCollection<IDataSeries> CreateTypicals()
        {
            return new SeriesCollection<IDataSeries>(this, VariusType.Typical);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISeriesCollection<IDataSeries> CreateWeighteds()
        {
            return new SeriesCollection<IDataSeries>(this, VariusType.Weighted);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISeriesCollection<IDataSeries> CreateVolumes()
        {
            return new SeriesCollection<IDataSeries>(this, VariusType.Volume);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISeriesCollection<ITimeSeries> CreateTimes()
        {
            return new SeriesCollection<ITimeSeries>(this, VariusType.Time);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISeriesCollection<IInstrument> CreateInstruments()
        {
            return new SeriesCollection<IInstrument>(this, VariusType.Instrument);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ISeriesCollection<ITimeFrame> CreateTimeFrames()
        {
            return new SeriesCollection<ITimeFrame>(this, VariusType.TimeFrame);
        }

        internal sealed class TFBars : IMultiBarsItem
        {
            /// <summary>
            /// Per-item caches, each filled on the first read of its property and not cleared when
            /// Bars is reassigned.
            /// </summary>
            private IDataSeries _open;
            private IDataSeries _high;
            private IDataSeries _low;
            private IDataSeries _close;
            private IDataSeries _median;
            private IDataSeries _typical;
            private IDataSeries _weighted;
            private ITimeSeries _time;
            private IDataSeries _volume;

            private IBars _bars;

            /// <summary>
            /// Position of this item's entry in the list most recently given to SetIndexes.
            /// </summary>
            internal int ProcessingBarSeriesIndex;

            /// <summary>
            /// Processing bar index copied from that entry, read back through the owner's
            /// GetProcessingBarIndex.
            /// </summary>
            internal int ProcessingBarIndexInternal;

            public IBars Bars
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return _bars;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    // Setting new bars does not reset the cached series below; they keep pointing
                    // at the series read before the change.
                    _bars = value;
                }
            }

            public IDataSeries Open
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Requires the API Bars class, because another IBars makes this cast throw
                    // InvalidCastException. The same holds for each series property below.
                    return this._open ?? (this._open = (IDataSeries)((ValbeZa.API.Bars)this._bars).Open);
                }
            }

            public IDataSeries High
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this._high ?? (this._high = (IDataSeries)((ValbeZa.API.Bars)this._bars).High);
                }
            }

            public IDataSeries Low
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this._low ?? (this._low = (IDataSeries)((ValbeZa.API.Bars)this._bars).Low);
                }
            }

            public IDataSeries Close
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this._close ?? (this._close = (IDataSeries)((ValbeZa.API.Bars)this._bars).Close);
                }
            }

            public IDataSeries Median
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this._median ?? (this._median = (IDataSeries)((ValbeZa.API.Bars)this._bars).Median);
                }
            }

            public IDataSeries Typical
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this._typical ?? (this._typical = (IDataSeries)((ValbeZa.API.Bars)this._bars).Typical);
                }
            }

            public IDataSeries Weighted
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this._weighted ?? (this._weighted = (IDataSeries)((ValbeZa.API.Bars)this._bars).Weighted);
                }
            }

            public IDataSeries InSeries
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Shares Close's cache, so InSeries and Close return the same object.
                    return this.Close;
                }
            }

            public ITimeSeries Time
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this._time ?? (this._time = ((ValbeZa.API.Bars)this._bars).Time);
                }
            }

            public IDataSeries Volume
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this._volume ?? (this._volume = (IDataSeries)((ValbeZa.API.Bars)this._bars).Volume);
                }
            }

            public int ProcessingBarIndex
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Goes back through the owner using this item's own instrument and time frame.
                    // When two items share that pair, the value comes from the first one added,
                    // not necessarily from this item.
                    return this._owner.GetProcessingBarIndex(this._bars.Instrument, this._bars.TimeFrame);
                }
            }

            private readonly MultiBars _owner;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public TFBars(MultiBars multiBars)
            {
                // The owner is fixed at construction and is the MultiBars whose CreateItem built
                // this item.
                this._owner = multiBars;
            }
        }

        /// <summary>
        /// The numeric values serve as slots in the owner's collection cache and select the field
        /// returned by SeriesCollection.Select.
        /// </summary>
        public enum VariusType
        {
            Bars,
            Open,
            High,
            Low,
            Close,
            Volume,
            Median,
            Typical,
            Weighted,
            Time,
            Instrument,
            TimeFrame,
        }

        private sealed class SeriesCollection<T> : ISeriesCollection<T>, IATCollection<T>, IATSimpleCollection<T>, IEnumerable<T>, IEnumerable where T : class
        {
            private readonly MultiBars _owner;
            private readonly MultiBars.VariusType _type;

            public int Count
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Always the owner's current item count, so the collection grows as bars are
                    // added.
                    return this._owner._items.Count;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public SeriesCollection(MultiBars owner, MultiBars.VariusType type)
            {
                this._owner = owner;
                this._type = type;
            }

            public T this[int a]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Positions follow the time-frame-sorted order, matching the owner's integer
                    // indexer.
                    return this.Select((IMultiBarsItem)this._owner.SortedBarsItems[a]);
                }
            }

            public T this[ITimeFrame a]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Goes through the owner's keyed indexer, so a missing pair throws
                    // ArgumentException.
                    return this.Select(this._owner[a]);
                }
            }

            public T this[IInstrument a, ITimeFrame b]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.Select(this._owner[a, b]);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private T Select(IMultiBarsItem a)
            {
                // The price, volume and time series come from the item's lazy caches, while
                // Instrument and TimeFrame are read from the bars on every call.
                switch (this._type)
                {
                    case MultiBars.VariusType.Bars:
                        return (T)a.Bars;
                    case MultiBars.VariusType.Open:
                        return (T)a.Open;
                    case MultiBars.VariusType.High:
                        return (T)a.High;
                    case MultiBars.VariusType.Low:
                        return (T)a.Low;
                    case MultiBars.VariusType.Close:
                        return (T)a.Close;
                    case MultiBars.VariusType.Volume:
                        return (T)a.Volume;
                    case MultiBars.VariusType.Median:
                        return (T)a.Median;
                    case MultiBars.VariusType.Typical:
                        return (T)a.Typical;
                    case MultiBars.VariusType.Weighted:
                        return (T)a.Weighted;
                    case MultiBars.VariusType.Time:
                        return (T)a.Time;
                    case MultiBars.VariusType.Instrument:
                        // T is IInstrument here and ITimeFrame below, so a factory that pairs
                        // another T with these kinds fails at this cast.
                        return (T)a.Bars.Instrument;
                    case MultiBars.VariusType.TimeFrame:
                        return (T)a.Bars.TimeFrame;
                    default:
                        return default(T);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Contains(T item)
            {
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public int IndexOf(T item)
            {
                return -1;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public IEnumerator<T> GetEnumerator()
            {
                // Count is read once, so items added during enumeration are not visited. Each step
                // re-sorts the owner's list through the indexer.
                int count = this.Count;
                for (int index = 0; index < count; index++)
                {
                    yield return this[index];
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<T>)this).GetEnumerator();
            }
        }

        private sealed class ProcessingBarIndexCollection : ISeriesCollection<int>, IATCollection<int>, IATSimpleCollection<int>, IEnumerable<int>, IEnumerable
        {
            private readonly MultiBars _owner;

            public int Count
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Counts the owner's items; each position maps to an item in the sorted list.
                    return this._owner._items.Count;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ProcessingBarIndexCollection(MultiBars owner)
            {
                this._owner = owner;
            }

            public int this[int a]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Positions follow the time-frame-sorted order, so index 0 is the item whose
                    // time frame sorts lowest.
                    return GetIndex(this._owner.SortedBarsItems[a]);
                }
            }

            public int this[ITimeFrame a]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Uses the owner's keyed indexer, so a pair that is not held throws
                    // ArgumentException instead of returning a value.
                    return GetIndex(this._owner[a]);
                }
            }

            public int this[IInstrument a, ITimeFrame b]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetIndex(this._owner[a, b]);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private static int GetIndex(IMultiBarsItem a)
            {
                MultiBars.TFBars tfBars = a as MultiBars.TFBars;
                // Both branches read the same ProcessingBarIndex property; the TFBars branch just
                // calls it without going through the interface.
                if (tfBars != null)
                    return tfBars.ProcessingBarIndex;
                return a.ProcessingBarIndex;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Contains(int a)
            {
                for (int index = 0; index < this.Count; ++index)
                {
                    // Linear scan in sorted order, and each this[index] re-sorts the owner's list.
                    if (this[index] == a)
                        return true;
                }
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public int IndexOf(int a)
            {
                int index = 0;
                // With sorted indexes [5, 12, 3], IndexOf(12) stops at 1. IndexOf(7) runs index up
                // to Count, 3, and the line below turns that into -1.
                while (index < this.Count && this[index] != a)
                    ++index;
                return index == this.Count ? -1 : index;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public IEnumerator<int> GetEnumerator()
            {
                int count = this.Count;
                for (int index = 0; index < count; index++)
                {
                    yield return this[index];
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<int>)this).GetEnumerator();
            }
        }

        private struct CacheEntry
        {
            public readonly MultiBars.VariusType Type;

            /// <summary>
            /// Holds the collection as object. GetOrCreateCollection recovers it with an as-cast,
            /// and a null Value marks a slot that is still empty.
            /// </summary>
            public readonly object Value;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CacheEntry(MultiBars.VariusType type, object value)
            {
                this.Type = type;
                this.Value = value;
            }
        }

        /// <summary>
        /// Carries one series entry into an instance method that List.Find can use as its
        /// Predicate.
        /// </summary>
        private sealed class SeriesMatcher
        {
            public BarsSeriesInfoBase Series;

            /// <summary>
            /// Items are matched by the bars' instrument and time frame.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool Matches(MultiBars.TFBars m)
            {
                // A null Bars or instrument on an item raises NullReferenceException here, and
                // SetIndexes does not catch it.
                return m.Bars.Instrument.Equals(this.Series.Instrument) && m.Bars.TimeFrame.Equals(this.Series.TimeFrame);
            }
        }
    }
}
