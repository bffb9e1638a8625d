using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using ValbeZa.Helper;
using ValbeZa.Helper.Collection;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.HistoryManager
{
    internal sealed partial class HistoryRequestData
    {
        private static readonly Lazy<ILogger> Logger = new Lazy<ILogger>(
            () => ATHelper.Instance.Core.Log,
            System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);
        private int _runCount;
        public int RequestId;
        public int OriginalRequestId;
        internal readonly HistoryManager Manager;
        public readonly IDatafeedHistory DatafeedHistory;
        public readonly Guid DatafeedHistoryId;
        public bool UseBarCache;

        public volatile bool Stopable;
        public volatile bool IsCancellationRequested;
        public volatile bool IsInvalidated;
        public HistoryStore Store;
        public bool IsMarketTimeOnly;
        private IBarStore _converterResult;

        public Timer Timer;
        public bool CanClearDatabase;
        public int ConsecutiveEmptyResponseCount;
        private DateTime _currentRequestDate;
        private DateTime _requestDate;
        private DateTime DbMinTickTime_;
        private DateTime DbMaxTickTime_;
        private bool DbMinMaxTickTimeLoaded;
        private bool ApplyRestrictions_;
        private readonly object HistoryRequestDataLock = new object();
        private ChainedCollection<DatafeedTickData> _collection;

        /// <summary>
        /// Reading reports stopped when any one of the three flags is set. Setting true only raises
        /// Stopable, and setting false is ignored, so a stop can never be undone through this
        /// property.
        /// </summary>
        public bool IsStop
        {
            get { return Stopable || IsCancellationRequested || IsInvalidated; }
            set
            {
                if (value)
                {
                    lock (HistoryRequestDataLock)
                    {
                        Stopable = true;
                    }
                }
            }
        }

        public DatafeedHistoryRequest OriginalRequest { get; set; }

        public DatafeedHistoryRequest HeikinAshiRequest { get; set; }

        public DatafeedHistoryRequest Request { get; set; }

        public DatafeedHistoryRequest DatafeedRequest { get; set; }

        public IBarStore Result { get; set; }

        private ChainedCollection<DatafeedTickData> Collection
        {
			get => _collection;
            set
            {
                _collection = value;
                if (value != null)
                    IsMarketTimeOnly = false;
            }
        }

        /// <summary>
        /// If the same date is set twice after a run has started, the request is stopped, because
        /// no progress is being made. _runCount is never incremented in this class, so the check
        /// depends on code that raises it.
        /// </summary>
        public DateTime NtbCurrentRequestDate
        {
            get { return _currentRequestDate; }
            set
            {
                if (_runCount > 0 && _currentRequestDate == value)
                {
                    if (GlobalHelper.IsDebug())
                        Debug.WriteLine("NtbCurrentRequestDate: Circuit breaker detected");
                    IsStop = true;
                }

                _currentRequestDate = value;
            }
        }

        /// <summary>
        /// A new start date resets the run count, which re-arms the repeated-date check.
        /// </summary>
        public DateTime NtbStartDate
        {
            get { return _requestDate; }
            set
            {
                _requestDate = value;
                _runCount = 0;
            }
        }

        public DateTime DbMinTickTime
        {
            get { return DbMinTickTime_; }
            set { DbMinTickTime_ = value; }
        }

        public DateTime DbMaxTickTime
        {
            get { return DbMaxTickTime_; }
            set { DbMaxTickTime_ = value; }
        }

        public bool ApplyRestrictions
        {
            get { return ApplyRestrictions_; }
            set { ApplyRestrictions_ = value; }
        }

#if UNRESOLVED_API
        public bool IsCompleteInProgress => ((BarsData)Result)?.Bars.IsCompleteInProgress == true;

        public bool IsAlive => OriginalRequest != null && (OriginalRequest.HasCallback || OriginalRequest.IsUserInterface);

#endif
        public bool HasValidDatafeedId
        {
            get { return DatafeedHistoryId != Guid.Empty; }
        }

        
        /// <summary>
        /// MaxValue and MinValue serve as "unset" markers: NtbStartDate MaxValue is checked in
        /// InvokeCallback, and the MinValue current date is tested in SendResult. The request and
        /// callback arguments are not stored here.
        /// </summary>
        public HistoryRequestData(HistoryManager manager, IDatafeedHistory datafeedHistory,
            Guid datafeedHistoryId, DatafeedHistoryRequest request, bool isMarketTimeOnly,
            DatafeedHistoryBarsCallback callback, bool bUseBarCache)
        {
            Manager = manager;
            DatafeedHistory = datafeedHistory;
            DatafeedHistoryId = datafeedHistoryId;
            NtbStartDate = DateTime.MaxValue;
            DbMinTickTime = DateTime.MaxValue;
            NtbCurrentRequestDate = DateTime.MinValue;
            DbMaxTickTime = DateTime.MinValue;
            UseBarCache = bUseBarCache;
        }

        public HistoryResource GetResourceId(DatafeedHistoryRequest request)
        {
            var instrument = request.Instrument;
            var periodicity = request.TimeFrame;
            return new HistoryResource(DatafeedHistoryId, instrument, periodicity);
        }

        public HistoryResource GetResourceId()
        {
            return GetResourceId(Request);
        }

        public HistoryResource GetDatafeedResourceId()
        {
            return GetResourceId(DatafeedRequest);
        }

        public HistoryResource GetOriginalResourceId()
        {
            return GetResourceId(OriginalRequest);
        }

        public void StopTimer()
        {
            IsStop = true;
            DatafeedRequest = null;
            HeikinAshiRequest = null;
        }

        /// <summary>
        /// Any other running request for the same resource is stopped, so each resource has only
        /// one active request at a time. The list is locked while it is scanned.
        /// </summary>
        public void FinishGettingHistory4Replay()
        {
            try
            {
                var requestDataList = Manager.RequestDataList;
                lock (requestDataList.SyncRoot)
                {
                    // Wir löschen alle bestehenden Requests für dieses Resource, damit pro Resource immer nur genau ein Request in AT läuft
                    foreach (var requestData in requestDataList)
                        if (requestData.RequestId != RequestId && requestData.GetResourceId().Equals(GetResourceId()))
                            requestData.StopTimer();
                }
            }
            catch (Exception exception)
            {
                LogException(exception);
            }

            DatafeedRequest = null;
            IsStop = true;
        }

#if UNRESOLVED_API
        public void LoadBars(DatafeedHistoryRequest request)
        {
            var store = DatafeedHistory.GetBars(request);
            LoadBars(request, store);
        }

        /// <summary>
        /// Trade rows are cloned before the store joins the chain. The first store creates the
        /// collection, which also clears IsMarketTimeOnly through the Collection setter.
        /// </summary>
        private void LoadBars(DatafeedHistoryRequest request, IBarStore store)
        {
            CloneTradesDataRows(store);
            if (Collection != null)
                Collection.Add(store, true);
            else
                Collection = new ChainedCollection<DatafeedTickData>(true, store);
        }

#endif
        private void SetLastRequest()
        {
            lock (HistoryRequestDataLock)
            {
                if (Request != DatafeedRequest)
                    return;

                IsStop = true;
            }
        }

#if UNRESOLVED_API
        /// <summary>
        /// Filters the collected ticks or bars into a new store and saves it. Nothing happens when
        /// no data has been collected.
        /// </summary>
        public void LoadResultBars(bool truncate)
        {
            if (Collection == null || Collection.Count == 0)
                return;

            var store = new BarStore();
            long count = 0;

            var sessionFilter = Request.IsDailySession() || Request.DatafeedHistoryPeriodicity == DatafeedHistoryPeriodicity.Tick;
            var sessionOneTime = IsMarketTimeOnly ? DateFilterSessionFilter.SessionTimeFilter.OneTime : DateFilterSessionFilter.SessionTimeFilter.None;
            var sessionSecondTime = DateFilterSessionFilter.SessionTimeFilter.TwoTime;

            var hasRequestDataBarsData = HasRequestDataBarsData(Request);
            var oneTime = sessionFilter
                ? Request.Start
                : DateTime.MinValue;
            // The session end is Request.End only for market-time-only requests whose end lies
            // within the last 3 hours, or when truncating. Otherwise the end is 30 minutes before
            // now, which excludes the still-forming tail.
            var twoTime = sessionFilter
                ? IsMarketTimeOnly && (DateTime.UtcNow.AddHours(-3) <= Request.End || truncate)
                    ? Request.End
                    : DateTime.UtcNow.AddMinutes(-30)
                : DateTime.MinValue;

            var startFilter = new DateFilterSessionFilter(Request.Start, store, hasRequestDataBarsData && sessionFilter ? sessionOneTime : DateFilterSessionFilter.SessionTimeFilter.None, oneTime);
            var endFilter = new DateFilterSessionFilter(Request.End, store, hasRequestDataBarsData && sessionFilter ? sessionSecondTime : DateFilterSessionFilter.SessionTimeFilter.None, twoTime);

            var start = Request.UseModificationTimeForFilter ? (IDataElementFilter)new ModificationDateFilter(Request.Start) : new DateFilter(Request.Start);
            var end = Request.UseModificationTimeForFilter ? (IDataElementFilter)new ModificationDateFilter(Request.End) : new DateFilter(Request.End);

            var filter = Request.IsIntradayPeriodicity()
                ? (IDataElementFilter)new DateFilterFilterChain(hasRequestDataBarsData, sessionFilter ? startFilter : start, sessionFilter ? endFilter : end, new IsMarketTime(Request))
                : new DateFilterFilterChain(
                    hasRequestDataBarsData,
                    new TradingDateFilter(Request.UseModificationTimeForFilter ? new ModificationDateFilter(Request.Start, (BarSessionBoundary)Request.Core.SessionsContainer.GetBestMatchingSessionTemplate(Request.Instrument.SessionsInstrument).EndBoundary) : start),
                    end);
            var dataElementFilter = new DataElementFilter(filter);
            try
            {
                // Data that already comes as bars, or a truncated load, is filtered with a zero
                // interval.
                if (hasRequestDataBarsData || truncate)
                    dataElementFilter.Interval = Span.Zero;

                foreach (var data in Collection)
                {
                    // Bars that come pre-built skip both the delay adjustment and the filter, and
                    // are copied as they are.
                    if (!hasRequestDataBarsData)
                    {
                        AdjustDelayedData(data);
                        if (!dataElementFilter.ApplyFilter(data.ConvertedBid, 1))
                            continue;
                    }

                    store.Add(data.ConvertedBid);
                    count++;
                }
            }
            finally
            {
                // Restores a non-zero interval only on the path that did not zero it.
                if (!(HasRequestDataBarsData(Request) || truncate))
                    if (dataElementFilter.Interval == Span.Zero)
                        dataElementFilter.Interval = new Span();
            }

            try
            {
                // Result is published under the heartbeat write lock, and never after a stop, so a
                // stopped request cannot overwrite a newer result.
                Manager.CtsHeartbeat.Cts(false).EnterWriteLock();
                if (!IsStop)
                {
                    Result = store;
                    SaveBars(new HistoryStore.BarsData(this, Request, store));
                }
            }
            finally
            {
                Manager.CtsHeartbeat.Cts(false).ExitWriteLock();
            }
        }



        /// <summary>
        /// A result already built by the Heikin-Ashi conversion is reused instead of filtering
        /// again. Tick requests take the bar path.
        /// </summary>
        public void LoadResult(bool truncate)
        {
            if (_converterResult != null)
            {
                Result = _converterResult;
            }
            else
            {
                if (Request.Option is TickOption)
                {
                    LoadResultBars(truncate);
                    return;
                }

                lock (HistoryRequestDataLock)
                {
                    var openFilter = new TradingDateFilter(DateFilter4SessionStart());
                    var closeFilter = new TradingDateFilter(DateTime.UtcNow.AddMinutes(-30));

                    var dataElementFilter = new DataElementFilter(new DateFilterFilterChain(HasRequestDataBarsData(Request), openFilter, closeFilter));

                    var store = new BarStore();

                    try
                    {
                        OnBuildDataElement(dataElementFilter, Request, store);
                        foreach (var data in Collection)
                            dataElementFilter.ApplyFilter(data, 1);
                    }
                    finally
                    {
                        OnCleanupDataElement(dataElementFilter);
                    }

                    // The store is discarded when a stop happened during filtering.
                    if (IsStop)
                        return;
                    Result = store;
                }
            }
        }

        /// <summary>
        /// Design periodicity is never persisted. The Heikin-Ashi variant is built once, only while
        /// someone is still listening and the request does not already include Heikin-Ashi, and is
        /// then cached in _converterResult.
        /// </summary>
        public void SaveBars(HistoryStore.BarsData barsData)
        {
            if (barsData.Request?.Periodicity == DatafeedHistoryPeriodicity.Design)
                return;

            Manager.SaveBars(barsData, false);

            if (HeikinAshiRequest != null && IsAlive)
            {
                if (_converterResult == null && !barsData.Request.DatafeedHistoryPeriodicities.Contains(DatafeedHistoryPeriodicity.HeikinAshi))
                {
                    barsData = barsData.Clone();
                    // The clone drops executions so the derived store does not carry the source's
                    // execution state.
                    barsData.Execs = Enumerable.Empty<Execution>();
                    if (barsData.Request.Option is TickOption)
                    {
                        _converterResult = ConvertTicks(Collection, barsData.Request);
                    }
                    else
                    {
                        lock (HistoryRequestDataLock)
                        {
                            var store = new BarStore();
                            var converter = new DataElementConverter();
                            var openFilter = new TradingDateFilter(DateFilter4SessionStart());
                            var closeFilter = new TradingDateFilter(DateTime.UtcNow.AddMinutes(-30));
                            var dataElementFilter = new DataElementFilter(converter);
                            var hasRequestBarsData = HasRequestDataBarsData(Request);

                            try
                            {
                                OnBuildDataElement(converter, HeikinAshiRequest);
                                foreach (var data in Collection)
                                {
                                    // Keeps only elements that the converter rejected and that are
                                    // earlier than the session-start date.
                                    if (hasRequestBarsData || dataElementFilter.ApplyFilter(data, 1) || openFilter.Date <= data.Timestamp.ToLocalTime())
                                        continue;
                                    store.Add(data);
                                }


                                var filter = new DateFilterFilterChain(hasRequestBarsData, openFilter, closeFilter);
                                dataElementFilter = new DataElementFilter(filter);
                                try
                                {
                                    OnBuildDataElement(dataElementFilter, HeikinAshiRequest);
                                    foreach (var data in Collection)
                                        dataElementFilter.ApplyFilter(data, 1);
                                }
                                finally
                                {
                                    OnCleanupDataElement(dataElementFilter);
                                }

                                _converterResult = store;
                            }
                            finally
                            {
                                OnCleanupDataElement(converter);
                            }
                        }
                    }
                }

                Manager.SaveBars(new HistoryStore.BarsData(this, HeikinAshiRequest, _converterResult), true);
            }
        }

        /// <summary>Adjusts the delayed data.</summary>
        public void AdjustDelayedData(IBarStore barStore)
        {
            if (Request.IsDesignPeriodicity())
                return;
            if (!IsMarketTimeOnly)
                return;

            var interactiveBroker = Request.Core.DataManager.SelectedBroker == BrokerType.InteractiveBroker;
            var datafeed = Request.Core.DatafeedManager.VendorCredentials.Current;
            // Simulated Interactive Brokers feeds, or an absent feed, are not adjusted.
            if (interactiveBroker && (datafeed == null || datafeed.Datafeed == "Simulation" || datafeed.Datafeed == "MOC_SimulationDeltaNeutral"))
                return;

            if (Request.AdjustmentType != AdjustmentType.None || Request.UseModificationTimeForFilter)
                return;

            var bar = barStore.HactualDataElement;
            // Only data whose last element is no older than the start of the day, taken 16h40m
            // ago, gets the delay adjustment.
            if (bar == null || bar.Timestamp.ToUTCDateTime() < DateTime.UtcNow.Subtract(new TimeSpan(0, 0, 16, 40)).StartOfDay())
                return;

            Level1Quote level1Quote;
            if (barStore.TryGetAsk(out level1Quote) == true || barStore.TryGetBid(out level1Quote) == true)
                AdjustDelayedData(barStore, level1Quote);
        }

        private void AdjustDelayedData(IBarStore store, Level1Quote quote, DatafeedHistoryRequest request = null)
        {
            if (request == null)
                request = DatafeedRequest;
            if (request == null)
                return;

            Level1Quote level1Quote;
            // Shifts the quote by the difference in last price and rounds to the tick size. For
            // example, quote.Last 100.5, stored Last 100.0 and Ask 101.0 give a stored ask of
            // 101.5.
            if (store.TryGetAsk(out level1Quote) == true)
                store.SetAsk((quote.Last - level1Quote.Last + quote.Ask).GetRoundedValueByTickSizeEx(request.Instrument.TickSize));
            if (store.TryGetBid(out level1Quote) == true)
                store.SetBid((quote.Last - level1Quote.Last + quote.Bid).GetRoundedValueByTickSizeEx(request.Instrument.TickSize));
        }

#endif
        public void LogException(Exception ex)
        {
            Manager.LogException(ex);
        }

        public void LogException(Exception ex, string format, params object[] args)
        {
            Manager.LogException(ex, string.Format(format, args));
        }

#if UNRESOLVED_API
        /// <summary>Sends the completed request to this datafeed.</summary>
        public void SendResult()
        {
            Execution? execution = null;
            try
            {
                var request = DatafeedHistory.GetDatafeedHistoryRequest(OriginalRequestId);
                if (request == null)
                {
                    var originalRequest = OriginalRequest;
                    Debug.WriteLine(
                        "Original Request wasn't found for " + (originalRequest == null ? "-1" : originalRequest.RequestId.ToString())
                    );
                    Manager.VerifyResultStore(Result);
                    if (Result is BarsData barsData)
                    {
                        // Log when result is completely empty (no data added)
                        if (barsData.TotalSize() == -1)
                        {
                            Logger.Value.LogWarning(
                                "Datafeed history result had no data added. Request: {0}, RequestId: {1}",
                                Request,
                                OriginalRequestId);
                        }
                    }

                    return;
                }

                if (Result.TryGetExecution(
                    out int _,
                    out float _,
                    out ValbeZa.Plugins.BarStoreState _,
                    out Execution? localExecution))
                {
                    execution = localExecution;
                }

                // After more than 13 empty replies with no execution, the state is logged. For UI
                // or callback requests with an empty range, the user is also informed through an
                // error event.
                if (ConsecutiveEmptyResponseCount > 13 && execution == null)
                {
                    request.Core.LogWarning(
                        new[]
                        {
                            "ConsecutiveEmptyResponseCount > 13 " + ConsecutiveEmptyResponseCount,
                            "Execution null",
                            "Ticks: " + Request.InstrumentsAndPeriodicities.IsTicksPeriodicity
                        });
                    var request2 = DatafeedRequest;
                    var originalRequest2 = OriginalRequest;
                    var ntbCurrentRequestDate = NtbCurrentRequestDate;
                    var result = Result;
                    var resultFrom = result.From;
                    var resultTo = result.To;

                    var instrument = request.Instrument;
                    var symbol = instrument != null ? instrument.Symbol : "-1";

                    if (request2?.HasCallback == true)
                    {
                        request2.Core.LogWarning(
                            new[]
                            {
                                "Path: finished decoding bar request for 'Name: " + symbol + "', RequestID '" + RequestId + "'",
                                "\r\n:: requestData.ConsecutiveEmptyResponseCount > 13. ConsecutiveEmptyResponseCount = " +
                                ConsecutiveEmptyResponseCount,
                                " | OriginalRequest == null: " + (this.OriginalRequest == null),
                                " | request2 == null " + (request2 == null) + "->ConsecutiveEmptyResponseCount: " + ConsecutiveEmptyResponseCount,
                                " | request2.RequestId " + request2?.RequestId,
                                " | request2.OriginalRequestId " + request2?.OriginalRequestId,
                                " | request2.FinalRequest == request2 " + (request2?.FinalRequest == request2),
                                " | request2.HistoryType " + request2?.HistoryType,
                                " | request2.StatusCode " + request2?.StatusCode,
                                " | request2.HistoryTimeout " + request2?.HistoryTimeout,
                                " | request2.HasCallback " + request2?.HasCallback,
                                " | request2.IsUserInterface " + request2?.IsUserInterface,
                                " | request2.IsLLHistory " + request2?.IsLLHistory,
                                " | request2.DatafeedHistoryOrigin " + request2?.DatafeedHistoryOrigin,
                                " | request2.StorageSupported " + request2?.StorageSupported,
                                " | request2.Core.DataManager.SelectedBroker " + request2?.Core?.DataManager?.SelectedBroker,
                                " | request2.IsLLHistory " + request2?.IsLLHistory,
                                " | request2.RequestBarsOnTicks " + request2?.RequestBarsOnTicks,
                                " | request2.Market " + request2?.Market,
                                " | request2.Request " + request2?.Request,
                                " | " + request2?.InstrumentsAndPeriodicities?.ToString() +
                                " | request2.InstrumentsAndPeriodicities.Count " + request2?.InstrumentsAndPeriodicities?.ToCount,
                                " | request2.InstrumentsAndPeriodicities.IsContractPeriodicity " +
                                request2?.InstrumentsAndPeriodicities?.IsContractPeriodicity,
                                " | request2.InstrumentsAndPeriodicities.DatafeedHistoryPeriodicity:  " +
                                request2?.InstrumentsAndPeriodicities?.DatafeedHistoryPeriodicity,
                                " | request2.InstrumentsAndPeriodicities.DatafeedHistoryPeriodicities.Count " +
                                request2?.InstrumentsAndPeriodicities?.DatafeedHistoryPeriodicities.Count(),
                                " | request2.Periodicity " + request2?.Periodicity,
                                " | request2.Instrument " + request2?.Instrument,
                                request2 != null ? " | request2.Instrument.Symbol '" + request2.Instrument.Symbol + "'" : " |  ",
                                request2 != null ? " | request2.Instrument.InstrumentType " + request2.Instrument.InstrumentType : " |  "
                            });
                    }

                    if ((ntbCurrentRequestDate != DateTime.MinValue || originalRequest2?.HistoryType != DatafeedHistoryType.Bars) &&
                        resultFrom == resultTo &&
                        (request2?.HasCallback == true || request2?.IsUserInterface == true))
                    {
                        if (result.Count() == 0)
                        {
                            var eventArgs = new ErrorEventArgs(
                                new NullReferenceException(),
                                originalRequest2,
                                ErrorMessageType.InformUser,
                                "HistoryRequestData => Result.Count == 0 && currentRequestDate != DateTime.MinValue");
                            DatafeedTick?.Invoke(null, eventArgs);
                        }
                    }
                }

                if (request.HasCallback && IsAlive)
                    InvokeCallback(true);

                if (Logging.IsDebugOrHigher)
                    Debug.WriteLineIf(
                        execution != null,
                        $"Execution is not null. Code: {OriginalRequest.Instrument}, Periodicity: {OriginalRequest.Periodicity}");
                if (execution == null)
                {
                    if (Logging.IsDebugOrHigher)
                        Debug.WriteLine("Datafeed history result was empty. Sending faked complete result.");
                    ValbeZa.Plugins.BarStoreState barStoreState;
                    // A result that is not already complete is marked complete with an Ok
                    // execution only when it has market return data and no response status other
                    // than -1. Otherwise the empty result is logged as an error.
                    if (!Result.TryGetBarStoreState(out barStoreState) || barStoreState != BarStoreState.Complete)
                    {
                        int lastResponseStatus;
                        Result.TryGetResponseStatus(out lastResponseStatus);
                        if (!Result.HasMarketReturnData(request.IsNewChart) ||
                            Result.TryGetResponseStatus(out lastResponseStatus) && lastResponseStatus != -1)
                        {
                            Result.TryGetBarStoreState(out barStoreState);
                            var sb = new StringBuilder();
                            sb.AppendLine("TryGetBarStoreState: " + (barStoreState == BarStoreState.Complete));
                            sb.AppendLine("request.IsNewChart: " + request.IsNewChart);
                            sb.AppendLine("last Result.HasMarketReturnData: " + Result.HasMarketReturnData(request.IsNewChart));
                            sb.AppendLine("last Result.TryGetResponseStatus: " + Result.TryGetResponseStatus(out lastResponseStatus));
                            sb.AppendLine("Status Result.TryGetResponseStatus: " + Result.TryGetResponseStatus(out lastResponseStatus));
                            Manager.VerifyResultStore(Result);
                            var message =
                                $"LogException: Datafeed history result was empty.Result where store is null.RequestCode, RequestExternalCode, Periodicity {OriginalRequest.Instrument} {OriginalRequest.Periodicity}";
                            OriginalRequest.Core.LogWarning(message);
                            LogException(new NullReferenceException(message));
                        }
                        else
                        {
                            Result.TrySetBarStoreState(BarStoreState.Complete);
                            Result.TrySetExecution(
                                0,
                                0.0f,
                                BarStoreState.Complete,
                                new Execution(OriginalRequest.RequestId, ExecutionStatus.Ok, OriginalRequest.HistoryTimeout));
                        }
                    }
                    else
                    {
                        Result.TrySetExecution(
                            0,
                            0.0f,
                            BarStoreState.Complete,
                            new Execution(OriginalRequest.RequestId, ExecutionStatus.Ok, OriginalRequest.HistoryTimeout));
                    }
                }

                Result.ResetDataState();
                // The enumerator is run to its end, and only its side effects on the store's gap
                // data are used.
                var enumerator1 =
                    Result.CreateDataGapEnumerator(DatafeedRequest.IsTicksPeriodicity
                        ? Interval.ZeroSpan
                        : DatafeedRequest.Request.TimeFrame.Interval);
                while (enumerator1.HasNext)
                {
                    enumerator1.Next();
                }

                var executionStatus = ExecutionStatus.Ok;
                int unprotectedRange;
                float precentage;
                ValbeZa.Plugins.BarStoreState state;
                if (execution != null &&
                    Result.TryGetExecution(out unprotectedRange, out precentage, out state, out execution))
                    executionStatus = execution.Value.Status;

                var originalRequestId = OriginalRequestId;
                Debug.WriteLine("HistoryReq. - requestData:" + this.Request + " - ExecutionStatus: " + executionStatus.ToDisplayString());
                var result2 = Result;
                var originalRequestOption = OriginalRequest.Option;
                OriginalRequest.OnDatafeedHistoryResult(
                    ref originalRequestId,
                    result2,
                    executionStatus,
                    originalRequestOption,
                    request);
                if (request.StatusCode != DatafeedHistoryStatus.Unavailable)
                    request.StatusCode = DatafeedHistoryStatus.Available;
                if (OriginalRequest != null)
                {
                    var hashtable = new Hashtable();
                    var index1 = OriginalRequest.SequenceId - 1;
                    // In a sequence, the results are gathered per instrument in a cloned table.
                    // The sequence result is sent once every instrument has answered, and the slot
                    // is then cleared. Until then, a non-market request queues the next sequence
                    // step.
                    if (index1 >= 0)
                    {
                        if (Sequence.SequenceResult[index1] is IDictionary)
                            hashtable = (Hashtable)((Hashtable)Sequence.SequenceResult[index1]).Clone();
                        hashtable[Request.Instrument] = Result.of(
                            Request.Instrument,
                            false,
                            OriginalRequest.HistoryType == DatafeedHistoryType.Bars,
                            OriginalRequest.HistoryType,
                            OriginalRequest.IsLLHistory);
                        Sequence.SequenceResult[index1] = hashtable;
                        if (hashtable.Keys.Count == OriginalRequest.Sequence.ToCount)
                        {
                            var requestData = DatafeedHistory.GetHistoryRequestData(OriginalRequestId);

                            OriginalRequest.OnDatafeedHistoryResult(
                                ref originalRequestId,
                                hashtable,
                                requestData == null ? ExecutionStatus.ConnectionLost : ExecutionStatus.Ok);
                            Sequence.SequenceRequestKeys[index1] = null;
                            Sequence.SequenceResult[index1] = null;
                        }
                        else if (!OriginalRequest.IsMarket)
                        {
                            ((ValbeZa.API.DatafeedHistory)OriginalRequest.Core.DatafeedManager.VendorCredentials.DatafeedHistory).AddRequest(
                                new DatafeedHistoryRequest(
                                    OriginalRequest.Sequence[OriginalRequest.SequenceId],
                                    OriginalRequest.Datafeed),
                                out DatafeedHistoryRequest _,
                                true);
                        }
                        else
                        {
                            ExecutionStatus executionStatus2;
                            if (execution != null)
                                executionStatus2 = execution.Value.Status;
                            else
                                executionStatus2 = ExecutionStatus.ConnectionLost;

                            int someRequestId = OriginalRequestId;
                            OriginalRequest.OnDatafeedHistoryResult(ref someRequestId, null, executionStatus2);
                        }

                        if (execution == null && OriginalRequest.IsMarket && hashtable.Keys.Count == OriginalRequest.Sequence.ToCount)
                        {
                            OriginalRequest.OnDatafeedHistoryResult(
                                ref originalRequestId,
                                null,
                                new Execution(-1, ExecutionStatus.ConnectionLost, OriginalRequest.HistoryTimeout).Status);
                        }

                        // Sequence requests return here and never raise DatafeedTick.
                        return;
                    }
                }

                if (execution == null || execution.Value.Status == ExecutionStatus.Ok)
                    DatafeedTick?.Invoke(this, new EventArgs<IBarStore>(Result));
                else
                    DatafeedTick?.Invoke(
                        this,
                        new ErrorEventArgs(
                            new Exception($"ExecutionStatus: {execution.Value.Status.ToDisplayString()}"),
                            OriginalRequest));
            }
            catch (Exception ex)
            {
                Logger.Value.LogError(
                    ex,
                    "{0}, RequestID: {1}, OriginalRequestID: {2}, SymbolName: {3}, Origin: {4}, Stopable: {5}",
                    nameof(SendResult),
                    RequestId,
                    OriginalRequestId,
                    Request?.Instrument?.Symbol,
                    DatafeedRequest?.DatafeedHistoryOrigin,
                    Stopable
                );
            }

        }

        public void InvokeCallback(bool isComplete = true)
        {
            try
            {
                VerifyDatafeedRequestForSequence();
                Manager.VerifyResultStore(Result);

                // A stopped request never notifies listeners.
                if (!IsStop)
                    if (isComplete)
                    {
                        DatafeedHistory.InvokeHistoryReceived(new EventArgs<BarsData>((BarsData)Result));
                    }
                    else
                    {
                        var requestDates = Result.GetRequestDates();
                        // A partial result is only split against the stored dates when those dates
                        // are set and begin earlier than the current start date, or when no start
                        // date has been set yet.
                        if ((requestDates != null) && (requestDates.Range.To != DateTime.MinValue) &&
                            (NtbStartDate == DateTime.MaxValue || requestDates.Range.From < NtbStartDate))
                        {
                            requestDates = (BarsData)requestDates.Clone();
                            var requestDate = (BarsData)Result;
                            var enumerator = requestDate.Bars.CreateDataGapEnumerator(
                                requestDate.Request.IsTicksPeriodicity
                                    ? Interval.ZeroSpan
                                    : requestDate.Request.TimeFrame.Interval);
                            while (enumerator.HasNext)
                                enumerator.Next();
                            enumerator = requestDates.Bars.CreateDataGapEnumerator(
                                requestDates.Request.IsTicksPeriodicity
                                    ? Interval.ZeroSpan
                                    : requestDates.Request.TimeFrame.Interval);
                            while (enumerator.HasNext)
                                enumerator.Next();
                            var conflicts = requestDate.GetConflicts(requestDates);
                            var current = conflicts.GetCurrentPart();
                            // Without an intersection, the two parts are separated: the stored
                            // dates take Bars2 and the result keeps Bars1.
                            if (current.Intrasection == null)
                            {
                                enumerator = current.Bars2.CreateDataGapEnumerator(
                                    requestDate.Request.IsTicksPeriodicity
                                        ? Interval.ZeroSpan
                                        : requestDate.Request.TimeFrame.Interval);
                                while (enumerator.HasNext)
                                    enumerator.Next();
                                requestDates.Bars = (DatafeedHistoryStore)current.Bars2;
                                requestDate.Bars = (DatafeedHistoryStore)current.Bars1;
                            }
                        }
                        else
                        {
                            Debug.WriteLine("INTERRUPTING!");
                        }

                        DatafeedHistory.InvokeHistoryReceived(new EventArgs<BarsData>((BarsData)Result));
                        if (!IsStop)
                        {
                            Manager.SaveBars(
                                new HistoryStore.BarsData(this, DatafeedRequest, Result, isComplete),
                                false);
                            Result.ResetDataState();
                        }
                    }
            }
            catch (Exception ex)
            {
                Logger.Value.LogError(
                    ex,
                    "{0}, RequestID: {1}, OriginalRequestID: {2}, SymbolName: {3}, Origin: {4}, Stopable: {5}",
                    nameof(InvokeCallback),
                    RequestId,
                    OriginalRequestId,
                    Request?.Instrument?.Symbol,
                    DatafeedRequest?.DatafeedHistoryOrigin,
                    Stopable
                );
            }

        }

        private void VerifyDatafeedRequestForSequence()
        {
            if (DatafeedRequest == null || (DatafeedRequest.Sequence == null || DatafeedRequest.SequenceId < DatafeedRequest.Sequence.ToCount))
                return;

            try
            {
                DatafeedRequest.IsLLHistory = false;
            }
            catch (Exception exception)
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Returns false if completion is already in progress, and true otherwise. While the
        /// request is not stopped, the result is marked in progress and its data is replaced with
        /// an empty store.
        /// </summary>
        public bool SetCompleteInProgress()
        {
            bool result;
            lock (HistoryRequestDataLock)
            {
                if (((BarsData)Result)?.Bars.IsCompleteInProgress == true)
                {
                    result = false;
                }
                else
                {
                    if (!IsStop)
                    {
                        Result.TrySetBarStoreState(BarStoreState.CompleteInProgress);
                        SetResultIfNotIsInComplete(new BarStore());
                    }

                    result = true;
                }
            }

            // A full collection is forced after the old result data has been released.
            GC.Collect();
            return result;
        }

        /// <summary>
        /// Runs under the heartbeat write lock and never after a stop. While completion is in
        /// progress, the existing result object is refilled in place instead of being replaced, and
        /// its gaps and data state are reset.
        /// </summary>
        public void SetResultIfNotIsInComplete(IBarStore store)
        {
            try
            {
                Manager.CtsHeartbeat.Cts(false).EnterWriteLock();
                if (!IsStop)
                {
                    if (!IsCompleteInProgress)
                    {
                        Result = store;
                    }
                    else
                    {
                        var dataGaps = ((BarsData)Result)?.Bars.DataGaps;
                        Result.CopyFrom(store);
                        if (dataGaps != null)
                            dataGaps.Clear();
                        ((BarsData)(Result)).Bars.Request = DatafeedRequest;
                        ((BarsData)Result).Bars.ResetDataState();
                    }
                }
            }
            finally
            {
                Manager.CtsHeartbeat.Cts(false).ExitWriteLock();
            }
        }

        public IBarStore ConvertBars(IEnumerable<IBar> bars, DatafeedHistoryRequest request)
        {
            IBarStore barStore;
            if (bars is IBarStore)
            {
                // Any IBarStore is cast to BarStore. Another implementation would throw
                // InvalidCastException here.
                barStore = ((BarStore)bars).Clone();
            }
            else
            {
                var bars2 = new BarStore();
                bars2.AddRange(bars);
                bars2.Request = request;
                barStore = bars2;
            }
            barStore.Request = request;
            return barStore;
        }

        /// <summary>
        /// The filter is built and applied twice over the ticks: first for the given request, then
        /// for the Heikin-Ashi request, both into the same store.
        /// </summary>
        public IBarStore ConvertTicks(IEnumerable<DatafeedTickData> ticks, DatafeedHistoryRequest request)
        {
            var converter = new DataElementConverter();
            var barStore = new BarStore();
            var dataElementFilter = new DataElementFilter(converter);
            try
            {
                OnBuildDataElement(dataElementFilter, Request, barStore, request);
                foreach (var data in ticks)
                    dataElementFilter.ApplyFilter(data, 1);
                OnBuildDataElement(dataElementFilter, Request, barStore, HeikinAshiRequest);
                foreach (var data in ticks)
                    dataElementFilter.ApplyFilter(data, 1);
            }
            finally
            {
                OnCleanupDataElement(dataElementFilter);
            }

            return barStore;
        }

#endif
        [Conditional("DEBUG")]
        internal void LogData(string context, string message = null)
        {
        }
    }
}
