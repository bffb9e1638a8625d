using System;
using System.Collections;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.API
{
    /// <summary>
    /// Represents an ordered collection of Bars for a specific instrument and timeframe.
    /// </summary>
    public sealed class Bars : IBars, IDisposable
    {
        #region Plugins.IBars implementation

        /// <summary>
        /// Gets the IDataCombine that contains this instance of Bars.
        /// </summary>
        internal IApiDataCombine DataCombine
        {
            get
            {
                return _multiBars != null ? _multiBars.DataCombine : null;
            }
        }
        /// <summary>
        /// Gets the IDataCombine of the existing parent instance of this Bars
        /// </summary>
        internal IApiDataCombine ParentDataCombine
        {
            get
            {
                return _multiBars != null ? _multiBars.ParentDataCombine : null;
            }
        }
        /// <summary>
        /// Cached bars kept next to the series; both fields are internal, so other types in this
        /// assembly can read and replace them.
        /// </summary>
        internal Bar LastProcessedBar;
        internal Bar LastBarCache;

        /// <summary>
        /// Gets or sets the MultiBars.TFBars item this instance of Bars is anchored to.
        /// </summary>
        internal MultiBars.TFBars MultiBarsItem
        {
            get
            {
                return _multiBarsItem;
            }
            set { _multiBarsItem = value; }
        }

        /// <summary>
        /// DataStore   (read-only)
        /// </summary>
        public readonly IBarStore BarsStore;

        /// <summary>
        /// Reference to  MultiBars instance which contains this Bars
        /// </summary>
        private readonly MultiBars _multiBars;

        /// <summary>
        /// Backing field for the anchoring TFBars item. The MultiBarsItem property never reads or
        /// writes it, so the two can differ.
        /// </summary>
        private MultiBars.TFBars _multiBarsItem;

        private IDataSeries _open;
        private IDataSeries _high;
        private IDataSeries _low;
        private IDataSeries _close;
        private IDataSeries _median;
        private IDataSeries _typical;
        private IDataSeries _weighted;
        private IDataSeries _volume;
        private ITimeSeries _time;

        /// <summary>
        /// Session periods kept per series, apart from the instrument. GetSessionPeriod takes a
        /// nullable flag to choose among the actual, trading and market-depth sessions.
        /// </summary>
        private ITimePeriod _sessionPeriod;

        private ITimePeriod _marketSessionPeriod;

        /// <summary>
        /// Public constructor for a series that stands alone, with no MultiBars owner.
        /// </summary>
        public Bars(IBarStore barsStore)
        {
            BarsStore = barsStore;
        }

        /// <summary>
        /// Internal constructor used when a MultiBars owns this series. The owner is stored in a
        /// readonly field, so it cannot be changed after construction.
        /// </summary>
        internal Bars(MultiBars multiBars, IBarStore barsStore)
        {
            _multiBars = multiBars;
            BarsStore = barsStore;
        }

        /// <summary>
        /// Absolute index of the bar being processed by the owning calculation unit: barsAgo of
        /// the price series below counts back from it. Without an owner it is the newest bar.
        /// </summary>
        internal int ProcessingBarIndex
        {
            get { return _multiBarsItem != null ? _multiBarsItem.ProcessingBarIndexInternal : Count - 1; }
        }

        /// <summary>
        /// Price series of these bars (barsAgo indexed), read by MultiBars.TFBars.
        /// </summary>
        internal IDataSeries Open
        {
            get { return _open ?? (_open = new BarsValueSeries(this, i => GetOpen(i))); }
        }

        internal IDataSeries High
        {
            get { return _high ?? (_high = new BarsValueSeries(this, i => GetHigh(i))); }
        }

        internal IDataSeries Low
        {
            get { return _low ?? (_low = new BarsValueSeries(this, i => GetLow(i))); }
        }

        internal IDataSeries Close
        {
            get { return _close ?? (_close = new BarsValueSeries(this, i => GetClose(i))); }
        }

        internal IDataSeries Median
        {
            get { return _median ?? (_median = new BarsValueSeries(this, i => (GetHigh(i) + GetLow(i)) / 2)); }
        }

        internal IDataSeries Typical
        {
            get { return _typical ?? (_typical = new BarsValueSeries(this, i => (GetHigh(i) + GetLow(i) + GetClose(i)) / 3)); }
        }

        internal IDataSeries Weighted
        {
            get { return _weighted ?? (_weighted = new BarsValueSeries(this, i => (GetHigh(i) + GetLow(i) + 2 * GetClose(i)) / 4)); }
        }

        internal IDataSeries Volume
        {
            get { return _volume ?? (_volume = new BarsValueSeries(this, i => GetVolume(i))); }
        }

        internal ITimeSeries Time
        {
            get { return _time ?? (_time = new BarsTimeSeries(this)); }
        }

        /// <summary>
        /// Gets the time of the bar following the specified timestamp
        /// </summary>
        /// <param name="timestamp">time stamp</param>
        internal DateTime NextBarTime(DateTime timestamp)
        {
            // new DateTime(0) is the same instant as DateTime.MinValue, so callers cannot tell
            // this result apart from "no time".
            return new DateTime(0);
        }

        /// <summary>
        /// Gets the instance of IBarStore of the active instrument's data based on the Bar data type and TimeFrame
        /// </summary>
        /// <returns>
        /// The IBarStore instance for the specific instrument and TimeFrame
        /// </returns>
        public IBarStore GetStore()
        {
            return BarsStore;
        }

        /// <summary>
        /// Gets a value indicating whether the first bar of this series signifies a session break
        /// </summary>
        public bool IsSessionBreak
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the actual time period for the current trading day
        /// </summary>
        private TimeSpan ActualMarketLength
        {
            get
            {
                return new TimeSpan();
            }
        }

        /// <summary>
        /// Returns the number of expected bars for the current instrument
        /// </summary>
        public int BarsCountForSession
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the instrument associated with this collection of bars
        /// </summary>
        public IInstrument Instrument
        {
            get
            {
                return BarsStore != null ? BarsStore.Instrument : null;
            }
        }

        /// <summary>
        /// Timeframe of this series
        /// </summary>
        public ITimeFrame TimeFrame
        {
            get
            {
                return BarsStore != null ? BarsStore.TimeFrame : null;
            }
        }

        /// <summary>
        /// Gets the timestamp for when this series of bars was last updated.
        /// </summary>
        public DateTime Update2Dt
        {
            get
            {
                return _update2Dt;
            }
            // The setter is internal, so scripts can read the update time but only this assembly
            // can set it. The setter does not write _update2Dt.
            internal set { }
        }

        private DateTime _update2Dt;

        /// <summary>
        /// Gets a value indicating whether the last bar of this series signifies the first bar of a session
        /// </summary>
        public bool IsFirstBarInSession
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the timeframe of this series is based on an intraday timeframe
        /// </summary>
        public bool IsIntraday
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the timeframe of this series is based on an intraday bar or ticks timeframe
        /// </summary>
        public bool IsIntradayOrTicks
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the timeframe of this series is based on an day bar timeframe
        /// </summary>
        public bool IsEod
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the timeframe of this series is based on a Line Break bar timeframe
        /// </summary>
        public bool IsNtb
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the total number of ticks which was used to create this series of bars
        /// </summary>
        public int TicksCountInTotal
        {
            // Both tick counters are declared as int, so they cannot hold a tick total above
            // int.MaxValue; the store counts in long.
            get { return BarsStore != null ? (int)Math.Min(BarsStore.TotalTicks, int.MaxValue) : 0; }
        }

        /// <summary>
        /// Gets a value indicating the number of ticks used to to create the last bar of this series
        /// </summary>
        public int TicksCountForLastBar
        {
            get { return BarsStore != null ? BarsStore.Ticks4LastBar : 0; }
        }

        /// <summary>
        /// Returns the relative completeness of the last bar. If the last processed bar is not complete
        /// a value between 0.0 and 1.0 is returned reflecting the proportional completeness of the bar.
        /// A value of 0.0 corresponds to a new bar, a value of 1.0 is returned for a complete bar.
        /// </summary>
        public double LastBarCompleteness
        {
            // The documented range is 0.0 for a bar that has just opened to 1.0 for a complete
            // bar.
            get { return 0; }
        }

        /// <summary>
        /// Gets a value indicating whether the time frame of this series is based on delayed data.
        /// </summary>
        public bool IsDelayedData
        {
            get { return true; }
        }


        /// <summary>
        /// Returns the actual, trading or marketdepth session for this data series for the current bar
        /// </summary>
        internal ITimePeriod GetSessionPeriod(bool? marketTime)
        {
            // A null argument is allowed by the nullable bool and is the third of the three
            // choices, besides true and false.
            return null;
        }

        /// <summary>
        /// Gets the session start time for the specified time..
        /// </summary>
        /// <param name="dt">time stamp</param>
        /// <returns>start time stamp</returns>
        public DateTime GetSessionBegin(DateTime dt)
        {
            return new DateTime();
        }

        /// <summary>
        /// Trading Day for the passed datetime
        /// </summary>
        public DateTime GetTradingDay(DateTime time)
        {
            return new DateTime();
        }

        /// <summary>
        /// Gets the begin of the current session period (market time).
        /// </summary>
        public DateTime CurrentSessionBeginTime
        {
            get
            {
                return new DateTime();
            }
        }

        /// <summary>
        /// Gets the begin of the next session period (market time).
        /// </summary>
        public DateTime NextSessionBeginTime
        {
            get
            {
                return new DateTime();
            }
        }

        /// <summary>
        /// Gets the end of the current session period (market time).
        /// </summary>
        public DateTime CurrentSessionEndTime
        {
            get
            {
                return new DateTime();
            }
        }

        /// <summary>
        /// Gets the end of the next session period (market time).
        /// </summary>
        public DateTime NextSessionEndTime
        {
            get
            {
                return new DateTime();
            }
        }

        /// <summary>
        /// Get the first session period following the supplied time (market time).
        /// </summary>
        public void GetNextSessionTimeSpan(DateTime dt, out DateTime sessionBegin, out DateTime sessionEnd)
        {
            // Out parameters must be assigned on every path, so both are set even when no session
            // is found.
            sessionBegin = new DateTime();
            sessionEnd = new DateTime();
        }

        /// <summary>
        /// Get the first session period following the bar of the supplied series (market time).
        /// </summary>
        public void GetNextSessionTimeSpan(IBars bars, int barsAgo, out DateTime sessionBegin, out DateTime sessionEnd)
        {
            sessionBegin = new DateTime();
            sessionEnd = new DateTime();
        }

        /// <summary>
        /// If the specified time is inside or earlier than the time period (market time)
        /// </summary>
        public bool IsDateTimeInMarket(DateTime dt)
        {
            return true;
        }

        /// <summary>
        /// Timestamp of the main (newest) bar in the series.
        /// </summary>
        public DateTime To
        {
            // To is the newest bar and From is the oldest, so From <= To is expected when the
            // series is not empty.
            get { return new DateTime(); }
        }

        /// <summary>
        /// Timestamp of the first (oldest) bar in the series
        /// </summary>
        public DateTime From
        {
            // DateTime.MinValue is what From gives for a series with no bars.
            get { return DateTime.MinValue; }
        }

        /// <summary>
        /// Gets the number of bars in the series 
        /// </summary>
        public int Count
        {
            get
            {
                return BarsStore != null ? BarsStore.Count : 0;
            }
        }

        /// <summary>
        /// Gets the bar with the specified number of bars ago (indexer).
        /// </summary>
        /// <param name="barsAgo"></param>
        public IBar this[int barsAgo]
        {
            // barsAgo counts back from the newest bar: 0 is the latest bar. This is the reverse of
            // the internal index used by GetByIndex and the GetOpen-style getters, where 0 is the
            // oldest bar.
            get
            {
                return GetByIndex(Count - 1 - barsAgo);
            }
        }

        /// <summary>
        /// Gets the bar at the specified internal index.
        /// </summary>
        /// <param name="index">Internal array index</param>
        public IBar GetByIndex(int index)
        {
            // Internal index runs from the oldest bar upward. With Count = 10, index 9 is the same
            // bar as this[0].
            return GetBarDataByIndex(index);
        }

        /// <summary>
        /// Gets the data for a bar with a specified Timestamp 
        /// </summary>
        public IBar GetBar(DateTime barTime)
        {
            // Null when no bar has exactly that time.
            int index = GetBarIndex(barTime);
            return index >= 0 && GetByIndex(index).Time == barTime ? GetByIndex(index) : null;
        }

        /// <summary>
        /// Gets the index for a corresponding bar
        /// </summary>
        public int GetBarIndex(IBar bar)
        {
            return GetBarIndex(bar.Time);
        }

        /// <summary>
        /// Gets the corresponding internal index for a bar with a specified Timestamp 
        /// </summary>
        public int GetBarIndex(DateTime dt)
        {
            // The last bar at or before the time (the bar the time falls in); -1 when it lies before the first bar.
            int low = 0, high = Count - 1, found = -1;
            while (low <= high)
            {
                int middle = (low + high) / 2;
                if (GetByIndex(middle).Time <= dt)
                {
                    found = middle;
                    low = middle + 1;
                }
                else
                    high = middle - 1;
            }
            return found;
        }

        /// <summary>
        /// Gets the relative number of bars ago for the corresponding Bars at a Datetime
        /// </summary>
        public int GetBarsAgo(DateTime dt)
        {
            // Converts a time to the barsAgo convention. Index and barsAgo are linked by barsAgo =
            // Count - 1 - index.
            return Count - 1 - GetBarIndex(dt);
        }

        /// <summary>
        /// Gets all of the Open, Low, High, Volume, Timestamp and Close data for a specific Bars object given the number of bars ago.
        /// </summary>
        /// <param name="barsAgo">index is the number of bars ago.  i.e. GetBarData(0) retrieves the latest bar</param>
        public Bar GetBarData(int barsAgo)
        {
            return GetBarDataByIndex(Count - 1 - barsAgo);
        }

        /// <summary>
        /// Gets all of the Open, Low, High, Volume, Timestamp and Close data for a specific Bars object given the required internal array index
        /// </summary>
        /// <param name="index">Internal array index.  i.e. GetBarDataByIndex(0) retrieves the earliest bar</param>
        public Bar GetBarDataByIndex(int index)
        {
            if (index < 0 || index >= Count)
                return null;
            return BarsStore[index];
        }

        /// <summary>
        /// Gets the Open value for a specific Bars object by specifying the required internal array index
        /// </summary>
        /// <param name="index">The array index.  i.e. GetOpen(4) retrieves the 5th array element</param>
        public double GetOpen(int index)
        {
            // The OHLC, time and volume getters all take the internal index, so 0 is the earliest
            // bar here, not the latest.
            return BarsStore[index].Open;
        }

        /// <summary>
        /// Gets the High value for a specific Bars object by specifying the required internal array index
        /// </summary>
        /// <param name="index">The array index.  i.e. GetHigh(4) retrieves the 5th array element</param>
        public double GetHigh(int index)
        {
            return BarsStore[index].High;
        }

        /// <summary>
        /// Gets the Low value for a specific Bars object by specifying the required internal array index
        /// </summary>
        /// <param name="index">The array index.  i.e. GetLow(4) retrieves the 5th array element</param>
        public double GetLow(int index)
        {
            return BarsStore[index].Low;
        }

        /// <summary>
        /// Gets the Close value for a specific Bars object by specifying the required internal array index
        /// </summary>
        /// <param name="index">The array index.  i.e. GetClose(4) retrieves the 5th array element</param>
        public double GetClose(int index)
        {
            return BarsStore[index].Close;
        }

        /// <summary>
        /// Gets the opening timestamp of the Bars for a specific Bars object by specifying the required internal array index
        /// </summary>
        /// <param name="index">The array index.  i.e. GetTime(4) retrieves the 5th array element</param>
        public DateTime GetTime(int index)
        {
            return BarsStore[index].Timestamp;
        }

        /// <summary>
        /// Gets the Volume value for a specific Bars object by specifying the required internal array index
        /// </summary>
        /// <param name="index">The array index.  i.e. GetVolume(4) retrieves the 5th array element</param>
        public double GetVolume(int index)
        {
            // Volume is returned as double, not as an integer count, so fractional volumes can
            // pass through.
            return BarsStore[index].Volume;
        }

        /// <summary>
        /// Gives a date that is barsDiff bars away from startDt.
        /// </summary>
        public DateTime GetSuspectedBarDate(DateTime startDt, int barsDiff)
        {
            return new DateTime();
        }

        /// <summary>
        /// Truncates timestamp to the corresponding TimeFrame
        /// </summary>
        public DateTime FitDateTimeToTimeFrame(DateTime timestamp)
        {
            ITimeFrame tf = TimeFrame;
            int value = tf != null ? Math.Max(1, tf.PeriodicityValue) : 1;
            switch (tf != null ? tf.Periodicity : DatafeedHistoryPeriodicity.Tick)
            {
                case DatafeedHistoryPeriodicity.Second:
                    return timestamp.Date.AddSeconds((int)timestamp.TimeOfDay.TotalSeconds / value * value);
                case DatafeedHistoryPeriodicity.Minute:
                    return timestamp.Date.AddMinutes((int)timestamp.TimeOfDay.TotalMinutes / value * value);
                case DatafeedHistoryPeriodicity.Hour:
                    return timestamp.Date.AddHours(timestamp.Hour / value * value);
                case DatafeedHistoryPeriodicity.Day:
                    return timestamp.Date;
                case DatafeedHistoryPeriodicity.Week:
                    return timestamp.Date.AddDays(-(((int)timestamp.DayOfWeek + 6) % 7));
                case DatafeedHistoryPeriodicity.Month:
                    return new DateTime(timestamp.Year, timestamp.Month, 1);
                case DatafeedHistoryPeriodicity.Quarter:
                    return new DateTime(timestamp.Year, (timestamp.Month - 1) / 3 * 3 + 1, 1);
                case DatafeedHistoryPeriodicity.Year:
                    return new DateTime(timestamp.Year, 1, 1);
                default:
                    // Bars not cut by time (ticks, volume, range…): the opening time of the bar the time falls in.
                    int index = GetBarIndex(timestamp);
                    return index >= 0 ? GetTime(index) : timestamp;
            }
        }
        #endregion

        #region IEnumerable<Bar> implementation

        /// <summary>
        /// Returns an enumerator that iterates through the Bars
        /// </summary>
        /// <returns>
        /// An enumerator used to iterate through the bars in this series.
        /// </returns>
        public IEnumerator<IBar> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return BarsStore[i];
        }

        /// <summary>
        /// Returns an enumerator for the Bars.
        /// </summary>
        /// <returns>
        /// The non-generic enumerator for the bars in this series.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator is implemented explicitly, so foreach over a Bars
            // variable binds to the generic IEnumerator<IBar>.
            return GetEnumerator();
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Release all resources used by this instance.
        /// </summary>
        public void Dispose()
        { }
        #endregion
    }

    /// <summary>
    /// A price series read from the bars through an index getter; barsAgo counts back from the
    /// bar being processed.
    /// </summary>
    internal sealed class BarsValueSeries : IDataSeries
    {
        private readonly Bars _bars;
        private readonly Func<int, double> _getter;

        public BarsValueSeries(Bars bars, Func<int, double> getter)
        {
            _bars = bars;
            _getter = getter;
        }

        public int Count
        {
            get { return _bars.Count; }
        }

        public double this[int barsAgo]
        {
            get { return GetByIndex(_bars.ProcessingBarIndex - barsAgo); }
        }

        public double GetByIndex(int index)
        {
            if (index < 0 || index >= _bars.Count)
                return 0;
            return _getter(index);
        }

        public IEnumerator<double> GetEnumerator()
        {
            for (int i = 0; i < _bars.Count; i++)
                yield return _getter(i);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
