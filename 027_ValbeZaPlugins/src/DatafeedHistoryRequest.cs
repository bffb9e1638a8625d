using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /* It will represent an update request for the datafeed. The client first requests for the 
     * history bars before asking for real-time data. We have several options to specify 
     * requested range. First of all, the client have to specify the Instrument and the TimeFrme 
     * for the history or realtime bars. Secondly, the user have to specify a kind of the request
     * - it can be bars count for the last available bar, for history bars older than a currently 
     * loaded or for real-time updates. The next param is the time interval, the user wants to 
     * load - it can be interval specified in days or a time range defined as a fromDate - toDate.
     * 
     * Each request could be specified up to 2 of the 3 following request params:
     * - DaysBack
     * - FromDate
     * - ToDate
     * 
     * If a request is defined by ToDate and BarsCount only, the SetBarsCount method should be
     * called with existing EndDate. Otherwise default EndDate is set to DateTime.Now and can be
     * not synchronized with a ToDate param, that will be used by datafeed connections.
     * 
     */
    /// <summary>
    /// Define a request to the datafeed for historical or real-time bars.
    /// Could be a range between specified From and To dates or by specifying
    /// the number of bars.
    /// </summary>
    [DebuggerDisplay(
        "Instrument = {Instrument}, TimeFrame = {TimeFrame}, BarsCount = {BarsCount}, FromDate = {FromDate}, ToDate = {ToDate}, DaysBack = {DaysBack}"
    )]
    public class DatafeedHistoryRequest : ICloneable<DatafeedHistoryRequest>, ICloneable, IEquatable<DatafeedHistoryRequest>
    {
        /// <summary>
        /// Defines an instrument for the request
        /// </summary>
        public IInstrument Instrument;

        /// <summary>
        /// Defines an timeframe for the request
        /// </summary>
        public ITimeFrame TimeFrame;

        /// <summary>
        /// Defines a number of bars, that should be loaded as:
        /// - count for the most recent available bars, if there are no market data to cover
        /// - count for the history bars, if there are loaded time series and a user wants to load additional part of the series
        /// - count for the most recent realtime bars
        /// </summary>
        private int _barsCount;

        /// <summary>
        /// Copy of BarsCount made only by Clone; no other shown code assigns it, so it stays zero
        /// on requests built any other way.
        /// </summary>
        public int BakBarsCount;

        /// <summary>
        /// Defines a starting time to load history bars
        /// </summary>
        private DateTime _startDate;

        /// <summary>
        /// Defines a time interval in days, that should be loaded as FromDate - ToDate(=DateTime.Now)
        /// </summary>
        private int _daysBack;

        /// <summary>
        /// Defines a bar type of the requested bars
        /// </summary>
        private string _barType;

        /// <summary>
        /// Defines an endpoint time of the history
        /// </summary>
        private DateTime _endDate;

        /// <summary>
        /// Both flags are copied by Clone but not by the copy constructor, so a copy made with new
        /// DatafeedHistoryRequest(request) starts uncancelled and not delayed.
        /// </summary>
        private bool _isCancelled;
        private bool _isDelayedData;

        /// <summary>
        /// Defines a root request for hierarchy requests
        /// </summary>
        private DatafeedHistoryRequest _rootRequest;

        /// <summary>
        /// Defines a kind of a given request
        /// </summary>
        private HistoryRequestKind _kind;

        /// <summary>
        /// Defines an accuracy of a given request. In a hierarchy
        /// a child request always has more high accuracy than a root request
        /// </summary>
        private HistoryRequestAccuracyKind _accuracyKind;

        /// <summary>
        /// Defines a price kind, that the history bars should be loaded for.
        /// </summary>
        private PriceKind _priceKind;

        /// <summary>
        /// Return true, if the loaded/real-time bars must cover all regular market
        /// hours without irregular hours bars. If the datafeed could not provide
        /// such bars, the client must ignore them during visualization and calculation.
        /// </summary>
        private bool _marketTimeonly;

        /// <summary>
        /// Defines that the loading timeseries should be applied with a history
        /// start restrictions and splitted by connections limits correspondingly
        /// </summary>
        private bool _applyRestrictions;

        /// <summary>
        /// Set only through SetBarsCount, SetDateRange, SetDaysBack or a constructor, so it stays
        /// derived from the current date range rather than set freely.
        /// </summary>
        public int BarsCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _barsCount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _barsCount = value; }
        }

        public DateTime ToDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _endDate; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _endDate = value; }
        }

        public int DaysBack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _daysBack; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _daysBack = value; }
        }

        /// <summary>
        /// Read-only: the start date changes only through SetDateRange, SetDaysBack or
        /// SetBarsCount, which also recompute DaysBack and BarsCount.
        /// </summary>
        public DateTime FromDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _startDate; }
        }

        public bool IsCancelled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isCancelled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _isCancelled = value; }
        }

        public bool IsDelayedData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isDelayedData; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _isDelayedData = value; }
        }

        public DatafeedHistoryRequest RootRequest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _rootRequest; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _rootRequest = value; }
        }

        public HistoryRequestKind Kind
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _kind; }
        }

        public HistoryRequestAccuracyKind AccuracyKind
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _accuracyKind; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _accuracyKind = value; }
        }

        public PriceKind PriceKind
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _priceKind; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _priceKind = value; }
        }

        public bool IsMarketTimeonly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _marketTimeonly; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _marketTimeonly = value; }
        }

        public bool ApplyRestrictions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _applyRestrictions; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _applyRestrictions = value; }
        }

        /// <summary>
        /// The bars are asked of the datafeed again, past the history manager's cache and database.
        /// </summary>
        public bool ReloadHistory { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatafeedHistoryRequest()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DatafeedHistoryRequest(IInstrument instrument, ITimeFrame timeFrame, string barType = null)
        {
            // BarType goes through its property; Instrument and TimeFrame are plain fields.
            // TimeFrame must be non-null before any Set* call, since they all dereference it.
            this.Instrument = instrument;
            this.TimeFrame = timeFrame;
            this.BarType = barType;
        }

        /// <summary>
        /// A request as a chart's parameters give it: from <paramref name="from"/> (the default date for no
        /// lower bound) until <paramref name="until"/>, or the last <paramref name="barsBackCount"/> bars.
        /// </summary>
        public DatafeedHistoryRequest(DateTime from, DateTime until, int barsBackCount, ITimeFrame timeFrame)
            : this(null, timeFrame)
        {
            _startDate = from;
            _endDate = until;
            _barsCount = barsBackCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatafeedHistoryRequest(ICore core)
        {
            // Without loaded bars or a timeframe this falls back to now on the daily time frame.
            if (core.BarsData == null || core.BarsData.TimeFrame == null)
            {
                this.TimeFrame = Plugins.TimeFrame.Day1;
                SetToNow();
                return;
            }

            this.Instrument = core.BarsData.Instrument;
            this.TimeFrame = core.BarsData.TimeFrame;
            this.BarType = core.BarsData.BarType;
            this.RootRequest = core.HistoryManager?.LastRequest;

            // LoadData may return an empty list; GetBarTime then gets index -1 and the date range
            // step below is skipped.
            BarsList barsList = core.BarsData[core.DataSeriesToAttach].LoadData(null);
            // SetToDate resets DaysBack to 0 first; SetDateRange then overwrites the range with
            // the first and last loaded bar times when bars exist.
            this.SetToDate(core.GetBarTime(core.BarsData.TimeFrame, barsList.Count - 1));
            if (barsList.Count > 0)
            {
                this.SetDateRange(barsList[0].Timestamp, barsList[barsList.Count -1].Timestamp);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatafeedHistoryRequest(IInstrument instrument, ITimeFrame timeFrame, DateTime fromDate, DateTime toDate, string barType = null)
            : this(instrument, timeFrame, barType)
        {
            // Equal dates are rejected too; SetDateRange would otherwise yield a zero bar count.
            if (fromDate >= toDate)
                throw new ApplicationException("FromDate always(!) must less than ToDate. Please re-check the request parameters");

            this.SetDateRange(fromDate, toDate);
        }

        /// <summary>
        /// A date range request with its time frame given as a period (milliseconds for seconds and minutes, else a
        /// count) of an interval; the other arguments name the service's history and price kind, which the request
        /// doesn't hold.
        /// </summary>
        public DatafeedHistoryRequest(IInstrument instrument, int index, DateTime fromTime, DateTime toTime, int period,
            DatafeedHistoryPeriodicity interval, bool marketTimeOnly, DataType? dataType, DataType? secondaryDataType,
            HistoryTradeCallbackType tradeCallbackType, int barsCount, bool reloadHistory)
            : this(instrument, new TimeFrame(interval, interval == DatafeedHistoryPeriodicity.Second ? period / 1000
                : interval == DatafeedHistoryPeriodicity.Minute ? period / 60000 : period), fromTime, toTime)
        {
            IsMarketTimeonly = marketTimeOnly;
            ReloadHistory = reloadHistory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatafeedHistoryRequest(IInstrument instrument, ITimeFrame timeFrame, int daysBack, DateTime toDate, string barType)
            : this(instrument, timeFrame, barType)
        {
            // Zero is accepted: a zero-day request covers only ToDate and yields a bar count of 0.
            if (daysBack < 0)
                throw new ApplicationException("Number of days back always(!) must be a positive value. Please re-check the request parameters");

            this.SetDaysBack(daysBack, toDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatafeedHistoryRequest(IInstrument instrument, ITimeFrame timeFrame, int barsCount, string barType = null)
            : this(instrument, timeFrame, barType)
        {
            // SetBarsCount is called without an end date, so the range ends at the start of the
            // current bar rather than at DateTime.Now.
            if (barsCount <= 0)
                throw new ApplicationException("BarsCount always(!) must be a positive value. Please re-check the request parameters");

            this.SetBarsCount(barsCount);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatafeedHistoryRequest(IInstrument instrument, ITimeFrame timeFrame, HistoryRequestKind kind, int count)
            : this(instrument, timeFrame)
        {
            _kind = kind;
            // For Update the end is pinned to now; for other kinds ToDate keeps its default value,
            // since nothing has set it yet.
            this.ToDate = (kind == HistoryRequestKind.Update) ? this.Now() : this.ToDate;

            // A zero count is allowed for kinds other than Update and History; negative counts are
            // never checked here.
            if (count == 0 && (kind == HistoryRequestKind.Update || kind == HistoryRequestKind.History))
                throw new ArgumentException("We should never request the data with zero length. Please re-check the request parameters");

            BarsCount = count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatafeedHistoryRequest(DatafeedHistoryRequest request)
            : this(request.Instrument, request.TimeFrame, request.BarType)
        {
            // SetDateRange recomputes BarsCount and DaysBack from the source dates; DaysBack is
            // then overwritten with the source value, which may differ when the source came from
            // SetDaysBack.
            this.SetDateRange(request.FromDate, request.ToDate);
            this.DaysBack = request.DaysBack;
            _kind = request.Kind;
            this.AccuracyKind = request.AccuracyKind;
            this.BarType = request.BarType;
            this.RootRequest = request.RootRequest;
            this.IsMarketTimeonly = request.IsMarketTimeonly;
            this.ApplyRestrictions = request.ApplyRestrictions;
            this.PriceKind = request.PriceKind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Equality uses the same six fields as GetHashCode; Kind, PriceKind, BarType and the
            // flags are ignored, so requests differing only in those compare equal.
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;

            if (obj.GetType() != this.GetType())
                return false;

            return this.Equals((DatafeedHistoryRequest)obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // unchecked lets the multiply by 397 wrap on overflow instead of throwing in checked
            // builds.
            unchecked
            {
                int hashCode = (this.Instrument != null ? this.Instrument.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.TimeFrame != null ? this.TimeFrame.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ this.BarsCount;
                hashCode = (hashCode * 397) ^ this.ToDate.GetHashCode();
                hashCode = (hashCode * 397) ^ this.DaysBack;
                hashCode = (hashCode * 397) ^ this.FromDate.GetHashCode();

                return hashCode;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(DatafeedHistoryRequest other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            return Equals(other.Instrument, this.Instrument) && Equals(other.TimeFrame, this.TimeFrame)
                   && other.BarsCount == this.BarsCount && other.ToDate.Equals(this.ToDate)
                   && other.DaysBack == this.DaysBack && other.FromDate.Equals(this.FromDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBarsCount(int count, DateTime? endDate = null)
        {
            // True when no end date is given, the opposite of what the name says; in that case the
            // range ends at the start time of the bar containing now.
            bool hasToDate = endDate == null;
            endDate = endDate ?? DateTime.Now;
            var minStartDate = TimeFrame.Truncate((DateTime)endDate, Instrument);
            var startDate = TimeFrame.AddInterval((DateTime)endDate, -count, Instrument);

            // SetDateRange below recomputes BarsCount from the dates, overwriting this value, so
            // the final count can differ from the one requested.
            this.BarsCount = count;

            this.SetDateRange(startDate, hasToDate ? minStartDate : (DateTime)endDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDateRange(DateTime startDate, DateTime endDate)
        {
            this.ToDate = endDate;
            // Rounded up: a range of 1.2 days gives DaysBack 2.
            this.DaysBack = (int)Math.Ceiling((endDate - startDate).TotalDays);
            _startDate = startDate;

            this.BarsCount = DatafeedHistoryRequest.GetBarsCountBetweenDates(startDate, endDate, TimeFrame.Clone());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDaysBack(int daysBack, DateTime? endDate = null)
        {
            // True when no end date is passed; only then is ToDate snapped to its bar start, after
            // the bar count is computed from the unsnapped time.
            var hasToDate = endDate == null;
            this.ToDate = endDate ?? DateTime.Now;
            this.DaysBack = daysBack;
            // Example: ToDate 10 Mar 12:00 with DaysBack 3 gives FromDate 7 Mar 12:00.
            _startDate = this.ToDate - TimeSpan.FromDays(this.DaysBack);

            this.BarsCount = DatafeedHistoryRequest.GetBarsCountBetweenDates(this.FromDate, this.ToDate, TimeFrame.Clone());
            if (hasToDate)
                this.ToDate = TimeFrame.Truncate(this.ToDate, Instrument);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetToNow()
        {
            // With zero days back, FromDate equals ToDate, so BarsCount becomes 0.
            this.SetDaysBack(0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetToDate(DateTime endDate)
        {
            this.SetDaysBack(0, endDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SyncBarsRangeParams(DatafeedHistoryRequest other)
        {
            // Only requests for the same instrument and timeframe are synced; otherwise this
            // request is left unchanged.
            if (Equals(this.Instrument, other.Instrument)
                && Equals(this.TimeFrame, other.TimeFrame))
            {
                this.SetDaysBack(other.DaysBack, other.ToDate);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsSimilarTo(DatafeedHistoryRequest request)
        {
            // Uses reference comparison of Instrument and TimeFrame, unlike Equals, and also
            // compares PriceKind.
            return request.Instrument == this.Instrument
                && request.TimeFrame == this.TimeFrame
                && request.ToDate == this.ToDate
                && request.FromDate == this.FromDate
                && request.PriceKind == this.PriceKind;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            return string.Format(
                "{0}[{1}]: (from {2} to {3}) {4} - {5}", Instrument, TimeFrame, FromDate,
                ToDate, BarsCount, PriceKind
            );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        object ICloneable.Clone()
        {
            return Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatafeedHistoryRequest Clone()
        {
            // BakBarsCount is set from BarsCount, not from this BakBarsCount, so each clone
            // records the count at cloning time.
            return new DatafeedHistoryRequest(Instrument, TimeFrame, BarType)
                    {
                        BarsCount = BarsCount,
                        BakBarsCount = BarsCount,
                        _startDate = _startDate,
                        DaysBack = DaysBack,
                        ToDate = ToDate,
                        IsCancelled = IsCancelled,
                        IsDelayedData = IsDelayedData,
                        RootRequest = RootRequest,
                        _kind = Kind,
                        AccuracyKind = AccuracyKind,
                        PriceKind = PriceKind,
                        IsMarketTimeonly = IsMarketTimeonly,
                        ApplyRestrictions = ApplyRestrictions,
                        ReloadHistory = ReloadHistory
                    };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetDaysBetweenDates(DateTime startDate, DateTime endDate)
        {
            // Counts calendar days inclusively: the same day gives 1, and 1 Mar to 3 Mar gives 3.
            return (int)Math.Floor(
                (endDate.Date - startDate.Date).TotalDays
            ) + 1; // including start and end date
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime GetTimeForBarsIntervalBack(ITimeFrame tf, int barInterval, DateTime endDate)
        {
            // Day, week and month periods step by calendar units; all others step by minutes.
            // Month steps use AddMonths, so month ends clamp, e.g. 31 Mar back one month gives 28
            // or 29 Feb.
            if (tf.Periodicity == DatafeedHistoryPeriodicity.Day)
                return endDate.AddDays(-(barInterval * tf.Value));

            if (tf.Periodicity == DatafeedHistoryPeriodicity.Week)
                return endDate.AddDays(- (barInterval * tf.Value * 7));

            if (tf.Periodicity == DatafeedHistoryPeriodicity.Month)
                return endDate.AddMonths(-(barInterval * tf.Value));

            return endDate.AddSeconds(-(barInterval * tf.GetSeconds()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetBarsCountBetweenDates(DateTime startTime, DateTime endTime, ITimeFrame tf)
        {
            // An empty or reversed range yields 0 bars.
            if (startTime >= endTime) return 0;
            // The start is snapped to its bar start and the +1 counts the bar containing the start
            // as well.
            return (int)((endTime - tf.Truncate(startTime, null)).TotalSeconds / tf.GetSeconds()) + 1;
        }
        public string BarType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _barType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _barType = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ContainsRequest(DatafeedHistoryRequest other, IList<Bar> bars)
        {
            if (bars.Any())
            {
                var loaded_from = bars.First().Timestamp;
                var loaded_to = bars.Last().Timestamp;

                // Each edge tolerates up to one day of slack: this request and the loaded bars
                // must cover other's range to within one day at each end.
                return (!((this.FromDate - other.FromDate).TotalDays > 1))
                        && (!((other.ToDate - this.ToDate).TotalDays > 1))
                        && (!((loaded_from - other.FromDate).TotalDays > 1))
                        && (!((other.ToDate - loaded_to).TotalDays > 1));
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IBarStore CreateStore()
        {
            // RootRequest must be set, or this throws; the store is keyed by the root's instrument
            // and timeframe but uses this request's interval.
            return new DatafeedHistoryStore(this.RootRequest.Instrument, this.RootRequest.TimeFrame, this.TimeFrame.Interval);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatafeedHistoryRequest AsIndefinite()
        {
            // Local copy shadows the field so the lambda captures a fixed start date.
            var _startDate = FromDate;

            Func<Bar, DateTime> t = item => item.Timestamp;
            // Returns a one-day request ending at the first loaded bar older than FromDate, or
            // null when there is none.
            return this.Instrument.LoadBars(this.TimeFrame, out BarsList bars)
                .Where(item => t(item) < _startDate)
                .Select(item => new DatafeedHistoryRequest(Instrument, TimeFrame, item.Timestamp - TimeSpan.FromDays(1), item.Timestamp))
                .FirstOrDefault();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DatafeedHistoryRequest CreateDefault(ICore core)
        {
            // A loaded core is only used when a datafeed is configured; otherwise the request is
            // built from core settings or a 1-day default timeframe.
            if (core != null && core.HistoryManager?.GetCurrentHistoryDatafeed(core.Instrument) != null
                    && core.BarsData != null)
                return new DatafeedHistoryRequest(core);

            string defaultBarType = null;
            ITimeFrame timeFrame = null;
            IInstrument instrument = null;

            if (core != null)
            {
                timeFrame = core.TimeFrame;
                defaultBarType = core.BarType;
                instrument = core.Instrument;
            }

            // Passes the indefinite kind with a marker count; a zero count is allowed here because
            // the kind is neither Update nor History.
            return new DatafeedHistoryRequest(instrument, timeFrame ?? Plugins.TimeFrame.GetByString("Day", 1, true), Period.HistoryRequestCountIndefinite, Period.DatafeedMarkerForDefaultCount) { BarType = defaultBarType };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime Now()
        {
            return DateTime.Now;
        }
    }
}
