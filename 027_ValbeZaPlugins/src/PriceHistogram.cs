using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Presentation;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Contains the price / volume history of a trading instrument
    /// </summary>
    public sealed partial class PriceHistogram : ICloneable<PriceHistogram>, ICloneable, IEquatable<PriceHistogram> {
        /// <summary>
        /// Orders entries by price only, so volume plays no part in the binary searches that keep
        /// _entries sorted ascending by price.
        /// </summary>
        private static readonly IComparer<PriceHistogramEntry> EntryComparer = new PriceHistogramEntryComparer();
        private readonly IInstrument _instrument;
        /// <summary>
        /// Kept sorted ascending by price with at most one entry per price; every insert goes
        /// through BinarySearch and the complement of a miss to keep this.
        /// </summary>
        private readonly List<PriceHistogramEntry> _entries = new List<PriceHistogramEntry>();

        /// <summary>
        /// Creates a new instance of a PriceHistogram object.
        /// </summary>
        /// <param name="instrument">The trading instrument the histogram represents.</param>
        public PriceHistogram(IInstrument instrument) {
            _instrument = instrument;
        }

        /// <summary>
        /// Creates a new instance of a PriceHistogram object.
        /// </summary>
        /// <param name="instrument">The trading instrument the histogram represents.</param>
        /// <param name="capacity">The initial capacity of price histogram entries.</param>
        public PriceHistogram(IInstrument instrument, int capacity) {
            _instrument = instrument;
            // Capacity only pre-sizes the list; it adds no entries, and a negative value throws
            // ArgumentOutOfRangeException.
            _entries.Capacity = capacity;
        }

        /// <summary>
        /// Gets the trading instrument for which the histogram was created.
        /// </summary>
        public IInstrument Instrument {
            get { return _instrument; }
        }

        /// <summary>
        /// Gets the list of the price histogram entries for the current price interval.
        /// </summary>
        public IList<PriceHistogramEntry> Entries {
            // The live list is returned, so a caller that inserts out of price order breaks the
            // binary searches used by GetVolume, Syncronize and AddTick.
            get { return _entries; }
        }

        /// <summary>
        /// Returns a new instance of a PriceHistogram.
        /// </summary>
        /// <returns></returns>

        public PriceHistogram Clone() {
            var res = new PriceHistogram(_instrument);
            // Entries are structs, so the copy shares no mutable state with this histogram; the
            // instrument reference is shared.
            res._entries.AddRange(_entries);
            return res;
        }

        object ICloneable.Clone() {
            return Clone();
        }

        /// <summary>
        /// Resets the histogram datapoints and restarts collecting the histogram information.
        /// </summary>
        public void Reset() {
            _entries.Clear();
        }

        /// <summary>
        /// Resets the histogram datapoints for a new price range
        /// and restarts collecting the histogram information.
        /// </summary>
        /// <param name="low">The lowest price of the range.</param>
        /// <param name="high">The highest price of the range.</param>
        public void Reset(double low, double high) {
            // The low and high bounds are not used; this clears the entries just like Reset().
            _entries.Clear();
        }

        /// <summary>
        /// Returns the volume for a specific price or null, if there is no volume.
        /// </summary>
        /// <param name="price">The price</param>
        /// <returns>The volume or null if there is no volume</returns>
        public long? GetVolume(double price) {
            // Volume is ignored by the comparer, so 0 is only a filler for the search key.
            int idx = _entries.BinarySearch(new PriceHistogramEntry(price, 0), EntryComparer);
            return idx >= 0 ? _entries[idx].Volume : (long?)null;
        }

        /// <summary>
        /// Synchronizes the volume for a specific price.
        /// </summary>
        /// <param name="dfEntries">The dfEntries to syncronize</param>
        /// <param name="onUpdate">The on update callback Action</param>
        public void Syncronize(IList<PriceHistogramEntry> dfEntries, Action<PriceHistogram, PriceHistogramUpdate?> onUpdate) {
            if (dfEntries != null) {
                // Iterating a clone keeps the loop valid if a callback changes the source list
                // while entries are inserted.
                var cloned = dfEntries.ToList();
                foreach (var newEntry in cloned) {
                    // check existing
                    var idx = _entries.BinarySearch(newEntry, EntryComparer);
                    // A price already present is kept as is; the feed entry neither replaces nor
                    // adds to its volume.
                    if (idx >= 0)
                        continue;

                    // A miss returns the complement of the insert point, e.g. -3 becomes 2, which
                    // keeps the list sorted.
                    idx = ~idx;
                    _entries.Insert(idx, newEntry);

                    if (onUpdate != null)
                        onUpdate(this, new PriceHistogramUpdate(idx, Operation.Insert, newEntry));
                }
            }
        }

        /// <summary>
        /// Tests for equality.
        /// </summary>
        public bool Equals(PriceHistogram other) {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Entry equality compares both price and volume in order, so histograms with the same
            // prices but different volumes are not equal.
            return Equals(_instrument, other._instrument) && _entries.SequenceEqual(other._entries);
        }

#if UNRESOLVED_API
        // Left out of the build: written against CalculationMode values, DataManager, Core.Instance,
        // IBarStore.Indicators and Bar.Index that stand nowhere; nothing calls these two methods.
        /// <summary>
        /// Creates a new data history request to be run in the background to simulate the price histogram.
        /// </summary>
        /// <param name="instrument">The instrument for which to simulate the price histogram.</param>
        /// <param name="mode">The <see cref="PriceHistogramParams.CalculationMode"/> of the simulation.</param>
        /// <param name="histStartDt">The start time of the simulation.</param>
        /// <param name="histEndDt">The end time of the simulation.</param>
        public static DatafeedHistoryRequest CreateEmulationHistRequest(IInstrument instrument, PriceHistogramParams.CalculationMode mode,DateTime histStartDt, DateTime histEndDt) {
            ITimeFrame tf;
            BarsPeriodType type;
            switch (mode) {
                case PriceHistogramParams.CalculationMode.RealTick:
                    // Only the volume-based and true-tick modes can be simulated from history.
                    throw new NotSupportedException("For simulated price histogram only volume base calc is possible");
                case PriceHistogramParams.CalculationMode.TrueTickBid:
                    type = BarsPeriodType.Tick;
                    // Both true-tick modes request the same tick time frame; bid or ask is chosen
                    // later in InitFromBars.
                    tf = DataManager.Instance.GetTimeFrame(Core.Instance.TimeFramesList[type.ToString()][(int)TickTrueFrequency.TrueBidOrAsk], type);
                    break;
                case PriceHistogramParams.CalculationMode.TrueTickAsk:
                    type = BarsPeriodType.Tick;
                    tf = DataManager.Instance.GetTimeFrame(Core.Instance.TimeFramesList[type.ToString()][(int)TickTrueFrequency.TrueBidOrAsk], type);
                    break;
                case PriceHistogramParams.CalculationMode.VolSim30S:
                    tf = DataManager.Instance.GetTimeFrame(seconds: 30);
                    break;
                case PriceHistogramParams.CalculationMode.VolSim1Min:
                    tf = Core.Instance.TimeFrames.Minute;
                    break;
                case PriceHistogramParams.CalculationMode.VolSim5Min:
                    tf = DataManager.Instance.GetTimeFrame(minutes: 5);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("mode");
            }

            return new DatafeedHistoryRequest(instrument, tf) {
                IntervalStart = histStartDt,
                IntervalEnd = histEndDt
            };
        }

        /// <summary>
        /// Inits the price histogram data from bids and asks, e.g. historical data.
        /// </summary>
        /// <param name="bars">The bars</param>
        /// <param name="mode">The <see cref="PriceHistogramParams.CalculationMode"/> of the init.</param>
        public void InitFromBars(IBarStore bars, PriceHistogramParams.CalculationMode mode) {
            // Reads the HighAsk plot of the DataSeriesIndicator at the bar's index; the indicator
            // and plot must exist on the store.
            double BarAsk(Bar b) {
                double[] HighAsk = bars.Indicators["DataSeriesIndicator"].Plots["HighAsk"].Values;
                return HighAsk[b.Index];
            }
            double BarBid(Bar b) {
                double[] LowBid = bars.Indicators["DataSeriesIndicator"].Plots["LowBid"].Values;
                return LowBid[b.Index];
            }
            switch (mode) {
                case PriceHistogramParams.CalculationMode.RealTick:
                    throw new NotSupportedException("For simulated price histogram only volume base calc is possible");
                case PriceHistogramParams.CalculationMode.TrueTickBid:
                    // The plot array is looked up again on every call, so one bar costs one
                    // dictionary lookup per delegate call.
                    double BarTrueTickBidPrice(Bar b) {
                        double[] price = bars.Indicators["DataSeriesIndicator"].Plots["TrueTickBid"].Values;
                        return price[b.Index];
                    }
                    double BarTrueTickBidVol(Bar b) {
                        double[] volume = bars.Indicators["DataSeriesIndicator"].Plots["TrueTickBidVolume"].Values;
                        return volume[b.Index];
                    }
                    InitFromBars(bars, BarTrueTickBidVol, BarTrueTickBidPrice);
                    break;
                case PriceHistogramParams.CalculationMode.TrueTickAsk:
                    double BarTrueTickAskPrice(Bar b) {
                        double[] price = bars.Indicators["DataSeriesIndicator"].Plots["TrueTickAsk"].Values;
                        return price[b.Index];
                    }
                    double BarTrueTickAskVol(Bar b) {
                        double[] volume = bars.Indicators["DataSeriesIndicator"].Plots["TrueTickAskVolume"].Values;
                        return volume[b.Index];
                    }
                    InitFromBars(bars, BarTrueTickAskVol, BarTrueTickAskPrice);
                    break;
                case PriceHistogramParams.CalculationMode.VolSim30S:
                    // The volume-simulated modes put the whole bar volume at the midpoint of
                    // HighAsk and LowBid, e.g. ask 101 and bid 99 give 100.
                    InitFromBars(bars, b => b.Volume, b => (BarAsk(b) + BarBid(b)) / 2);
                    break;
                case PriceHistogramParams.CalculationMode.VolSim1Min:
                    InitFromBars(bars, b => b.Volume, b => (BarAsk(b) + BarBid(b)) / 2);
                    break;
                case PriceHistogramParams.CalculationMode.VolSim5Min:
                    InitFromBars(bars, b => b.Volume, b => (BarAsk(b) + BarBid(b)) / 2);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("mode");
            }
        }

#endif
        /// <summary>
        /// Adds a tick to the price histogram.
        /// </summary>
        /// <param name="price">The price of the traded contract</param>
        /// <param name="size">The size/amount of contracts which traded at the corresponding price level.</param>
        /// <param name="onUpdate">This callback function get called UPSERT for every insert in the priceFistogramData collection</param>
        public void AddTick(double price, long size, Action<PriceHistogram, PriceHistogramUpdate?> onUpdate = null) {

            // Rounding to the instrument tick before the search makes nearby prices fall on one
            // level, so double noise cannot split it.
            var entry = new PriceHistogramEntry(Instrument.Round2TickSize(price), size);
            var idx = _entries.BinarySearch(entry, EntryComparer);
            if (idx >= 0) {
                // replace
                var old = _entries[idx];
                // Volumes add up per level; the sum is unchecked long arithmetic, so a huge total
                // wraps around.
                _entries[idx] = new PriceHistogramEntry(entry.Price, entry.Volume + old.Volume);
                if (onUpdate != null)
                    onUpdate(this, new PriceHistogramUpdate(idx, Operation.Update, _entries[idx]));
                return;
            }

            // A miss gives the complement of the insert point, so the new price lands in sorted
            // position.
            idx = ~idx;
            _entries.Insert(idx, entry);

            if (onUpdate != null)
                onUpdate(this, new PriceHistogramUpdate(idx, Operation.Insert, entry));
        }
        private class PriceHistogramEntryComparer : IComparer<PriceHistogramEntry> {
            public int Compare(PriceHistogramEntry a, PriceHistogramEntry b) {
                return a.Price.CompareTo(b.Price);
            }
        }
    }
    /// <summary>
    /// A price level in a histogram.
    /// </summary>
    public struct PriceHistogramEntry : IEquatable<PriceHistogramEntry> {
        private readonly double _price;
        private readonly long _volume;

        /// <summary>
        /// Creates a new price histogram entry instance.
        /// </summary>
        /// <param name="price">The price level.</param>
        /// <param name="volume">The accumulated volume.</param>
        public PriceHistogramEntry(double price, long volume) {
            _price = price;
            _volume = volume;
        }

        /// <summary>
        /// Gets the price level.
        /// </summary>
        public double Price {
            get { return _price; }
        }

        /// <summary>
        /// Gets the accumulated volume of this price level.
        /// </summary>
        public long Volume {
            get { return _volume; }
        }

        /// <summary>
        /// Tests for equality.
        /// </summary>
        public bool Equals(PriceHistogramEntry other) {
            // Price uses double.Equals, so NaN equals NaN here while the == operator would not.
            return _price.Equals(other._price) && _volume == other._volume;
        }

        /// <summary>
        /// Tests for equality.
        /// </summary>
        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) return false;
            return obj is PriceHistogramEntry && Equals((PriceHistogramEntry)obj);
        }

        /// <summary>
        /// Returns the hashcode of the histogram entry.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode() {
            // Combines price and volume hashes in the same way Equals compares them, so equal
            // entries hash alike.
            return unchecked((_price.GetHashCode() * 397) ^ _volume.GetHashCode());
        }

        /// <summary>
        /// Converts the price histogram entry into its string representation.
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            // Prints at most five decimals, so prices that differ beyond that look the same.
            return _price.ToString("0.#####") + ": " + _volume;
        }

    }

    /// <summary>
    /// Describes an update operation on a PriceHistogram object.
    /// </summary>
    public struct PriceHistogramUpdate {
        /// <summary>
        /// The index is only valid until the next insert, since later inserts shift positions.
        /// </summary>
        private readonly int _changedIndex;
        private readonly Operation _operation;
        private readonly PriceHistogramEntry _affectedEntry;

        /// <summary>
        /// Creates a new histogram update instance.
        /// </summary>
        public PriceHistogramUpdate(int changedIndex, Operation operation, PriceHistogramEntry affectedEntry) {
            _changedIndex = changedIndex;
            _operation = operation;
            _affectedEntry = affectedEntry;
        }

        /// <summary>
        /// Gets the index in the collection of entries that changed.
        /// </summary>
        public int ChangedIndex {
            get { return _changedIndex; }
        }

        /// <summary>
        /// The operation which changed the histogram.
        /// </summary>
        public Operation Operation {
            get { return _operation; }
        }

        /// <summary>
        /// Gets the affected entry of the update.
        /// </summary>
        public PriceHistogramEntry AffectedEntry {
            get { return _affectedEntry; }
        }
    }
}
