using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.API;
using ValbeZa.HistoryManager.Pipelines;
using ValbeZa.Plugins;
using ValbeZa.Text;
using System.Threading;
using ValbeZa.Plugins.History;
using ValbeZa.Services;
using ValbeZa.Helper.Attributes;
using ValbeZa.Helper.Cache;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ValbeZa.Custom;
using Microsoft.Data.Sqlite;
using static ValbeZa.SqliteHistory.ErrorCode;

namespace ValbeZa.HistoryManager
{
    public class HistoryManager : PluginBaseImpl, IHistoryManager
    {
        #region Plugin implementation

        private static readonly Guid pluginId = new Guid("14B02328-DDFD-4f67-851A-8EEF5D7A5486");

        /// <summary>
        /// Sentinel datafeed id meaning "no datafeed chosen"; it is the default for GetHistoryAsync
        /// and the initial out value of FindHistoryDatafeed.
        /// </summary>
        internal static readonly Guid EmptyDfId = new Guid("B30CF396-2DF0-4c8f-8F56-442D146E7518");

        public override Guid Id
        {
            get
            {
                return pluginId;
            }
        }

        public override string Name { get; }
        public override string Description { get; }

        private readonly object syncRoot;
        private ATRCache atrCache;
        private HistoryStore historyStore;
        private int requestCounter;
        private int pendingRequestCount;
        private int runningRequestCount;
        private int historyHelperState;
        private bool isLoaded;
        private List<AccountConnection> accountConnections;
        private RequestsConveyer requestsConveyer;

        public override void Load()
        {
        }

        private bool isInitialized;
        private readonly Dictionary<IDatafeed, HashSet<string>> datafeedInstruments;
        private readonly Dictionary<int, List<int>> requestGroups;
        private readonly Dictionary<IInstrument, IDatafeedHistory> instrumentDatafeeds;

        private EventHandler<HistoryInvalidatedEventArgs> historyInvalidated;

        public override void Unload()
        {
        }

        public event EventHandler<HistoryInvalidatedEventArgs> HistoryInvalidated
        {
            add { }
            remove { }
        }

        void IHistoryManager.AsyncGetHistory(int requestId, Guid datafeedId,
            DatafeedHistoryRequest request,
            bool isMarketTimeOnly,
            DatafeedHistoryBarsCallback callback,
            int milliseconds, bool useBarCache)
        {
        }

        public bool ExistsHistoryDatafeed(IInstrument instrument)
        {
            return true;
        }

        #endregion

        #region IHistoryManager implementation

        public int GenerateRequestId()
        {
            return 0;
        }

        /// <summary>
        /// Returns the ATR for the given <paramref name="instrument"/> and <paramref name="timeFrame"/>.
        /// </summary>
        public async Task<double> ATRAsync([NotNull] IInstrument instrument, [NotNull] ITimeFrame timeFrame)
        {
            // Results are served through the ATR cache, keyed by instrument and time frame.
            return await atrCache.GetOrAddAsync(instrument, timeFrame);
        }

        public bool HasHistoryData(Guid datafeedId)
        {
            return true;
        }

        public void ClearHistoryData(DatafeedHistoryRequest request)
        {
        }

        public void ClearHistoryData(Guid datafeedId,
            IInstrument instrument = null, bool showGuiWarningOnException = false)
        {
        }

        public void AsyncGetHistory(int requestId,
            DatafeedHistoryRequest request,
            bool isMarketTimeOnly,
            DatafeedHistoryBarsCallback callback,
            int milliseconds,
            bool useBarCache)
        {
        }

        public void AsyncGetHistory(int requestId,
            Guid datafeedId,
            DatafeedHistoryRequest request,
            bool isMarketTimeOnly,
            DatafeedHistoryBarsCallback callback,
            int milliseconds,
            bool useBarCache)
        {
        }

        private IDatafeedHistory ResolveHistoryDatafeed(Guid datafeedId, DatafeedHistoryRequest request, out Guid realDatafeedId)
        {
            // realDatafeedId starts as the requested id and changes only when the fallback above
            // is taken.
            realDatafeedId = datafeedId;
            var df = this.GetHistoryDatafeedFor(datafeedId);

            // If this is an empty datafeed or a start broker, find the default
            if (df == null || (df.Family == DatafeedFamily.Broker && df.Role == SystemRole.Start))
            {
                realDatafeedId = GetCurrentDefaultHistoryDatafeedId(request.Instrument);
                df = GetCurrentHistoryDatafeed(request.Instrument);
            }
            return df;
        }

        private void QueueHistoryRequest(int requestId, IDatafeedHistory df, Guid historyDatafeedId, DatafeedHistoryRequest request, bool isMarketTimeOnly, DatafeedHistoryBarsCallback callback, int milliseconds, bool useBarCache)
        {
            // A request is queued only when both a datafeed and a non-empty instrument long name
            // are present. Otherwise the caller is answered at once with NO_DATAFEED.
            if (df != null && !string.IsNullOrEmpty(request.Instrument?.LongName))
            {
                // The handler is attached on every queued request. Each attachment adds another
                // invocation of OnHistoryFinished when the datafeed raises HistoryFinished.
                df.HistoryFinished += OnHistoryFinished;
                HistoryRequestData requestData = new HistoryRequestData(this, requestId, df, request, callback);
                requestsConveyer.ProcessRequest(requestData);
            }
            else
            {
                // df may be null here, and the callback receives it as is.
                callback(df, (int)ErrorCode.NO_DATAFEED, request, null);
            }
        }

        private void GetHistoryWithBarCache(int requestId, DatafeedHistoryRequest request, bool isMarketTimeOnly, DatafeedHistoryBarsCallback callback, int milliseconds, bool useBarCache, IDatafeedHistory df, Guid historyDatafeedId)
        {
            if (df != null)
            {
                var instrument = request.Instrument;

                // With a datafeed but no instrument, the method returns without invoking the
                // callback, so the caller receives no reply at all.
                if (instrument == null)
                {
                    return;
                }

                // The timestamp is captured before any branch so the debug timings cover cache
                // lookup and datafeed time alike.
                long t0 = DateTime.Now.GetCounterTimestamp();

                // Check if this is a risk/reward tool first - these need special handling
                bool isRiskRewardTool = request.Instrument is RiskReward || this.IsRiwa(historyDatafeedId);
                bool isRiskRewardAverage = request.Instrument is RiskRewardAverage;

                // Check if we specifically need to skip cache
                bool bypassCache = request.ReloadHistory || request.PreviousBarsCount < 0 || !useBarCache;

                if (bypassCache)
                {
                    this.LogMessage($"Testing: Bypassing HistoryManager barStore/barCache and retrieving history directly from datafeed.", SeverityLevel.Debug);
                    request.Instrument = instrument;
                    this.GetHistory(historyDatafeedId, request, callback, isMarketTimeOnly);
                    this.LogMessage($"Testing: Retrieved history directly from datafeed in {DateTime.Now.SubtractCounterTimestamp(t0).ToFormattedTimeString()}.", SeverityLevel.Debug);
                    return;
                }

                // Try to get from cache with potentially less strict criteria for historical data
                // especially important for risk/reward tools
                BarRequestCacheElement barRequestCacheElement =
                    BarRequestCache.Add(this.GetHistoryDatafeedId, request.Instrument.InstrumentIdentifier, request.Periodicity, request.StartTime);

                // Fast path: If we have the exact data requested in cache
                if (barRequestCacheElement.BarStore != null && !barRequestCacheElement.BarStore.IsEmpty)
                {
                    this.LogMessage($"Testing: Found request in BarStore cache, checking if it meets criteria.", SeverityLevel.Debug);
                        
                    var barStoreData = barRequestCacheElement.BarStore
                        .GetBars(request.Periodicity, request.MarketMode, request.Symbol)
                        .Cast<Bar>()
                        .ToList();

                    // For risk/reward tools, we need to use less strict conditions
                    bool useCachedData = false;
                    // Risk/reward tools accept any non-empty cached series. Only when it fails to
                    // span StartTime..EndTime is a datafeed fetch made instead.
                    if (isRiskRewardTool || isRiskRewardAverage)
                    {
                        // For R/R tools with cached data, we just need some bars
                        useCachedData = barStoreData.Count > 0;

                        if (useCachedData)
                        {
                            // If we have data but it doesn't cover the requested range, we'll update just the necessary part
                            bool coversRange = barStoreData.Count > 0 &&
                                               barStoreData.First().Time <= request.StartTime &&
                                               barStoreData.Last().Time >= request.EndTime;

                            if (!coversRange)
                            {
                                this.LogMessage($"Testing: R/R tool with cached data, but data doesn't cover requested range. Will fetch missing parts.", SeverityLevel.Debug);
                                this.GetHistory(historyDatafeedId, request, callback, isMarketTimeOnly);
                                return;
                            }
                            else
                            {
                                this.LogMessage($"Testing: R/R tool with complete cached data. Using cache directly.", SeverityLevel.Debug);
                            }
                        }
                    }
                    else
                    {
                        // Regular conditions for standard instruments
                        useCachedData = barStoreData.Count > 0 &&
                                        barStoreData.First().Time <= request.StartTime &&
                                        barStoreData.Last().Time >= request.EndTime;
                    }

                    if (useCachedData)
                    {
                        // Cache hit - we have the data
                        var cachedBars = new List<Bar>();

                        // For R/R tools, take different approach
                        if (isRiskRewardTool || isRiskRewardAverage)
                        {
                            // For tools that are based on price patterns, we want all available cached data
                            cachedBars.AddRange(barStoreData);
                            this.LogMessage($"Testing: R/R tool using {cachedBars.Count} cached bars without date filtering.", SeverityLevel.Debug);
                        }
                        else
                        {
                            // For regular instruments, filter by requested period
                            cachedBars.AddRange(barStoreData.Where(b => b.Time >= request.StartTime && b.Time <= request.EndTime));
                        }

                        // Use a background task to avoid blocking the UI
                        Task.Run(() => ApplyBarUpdates(historyDatafeedId, request, cachedBars));

                        // Send an immediate callback with what we have in cache
                        var cachedStore = new BarStore();
                        foreach (Bar b in cachedBars)
                            cachedStore.Add(b);
                        callback(df, requestId, request, cachedStore);
                        this.LogMessage($"Testing: Provided {cachedBars.Count} bars from cache.", SeverityLevel.Debug);
                        return;
                    }
                }

                // We need to specifically check if this is a risk/reward tool but BarStore isn't found correctly
                if ((isRiskRewardTool || isRiskRewardAverage) && (barRequestCacheElement.BarStore == null))
                {
                    this.LogMessage($"Testing: R/R tool with no matching cache key. Looking for any cached data we can use.", SeverityLevel.Debug);

                    // Try to find any usable data for this instrument with correct timeframe
                    var barStore = BarRequestCache.FindBarStoreForInstrument(
                        instrument.InstrumentIdentifier,
                        request.Periodicity.BasePeriodicity,
                        request.Periodicity.PeriodicityFactor);

                    if (barStore != null && !barStore.IsEmpty)
                    {
                        this.LogMessage($"Testing: Found alternative BarStore for R/R tool, using it", SeverityLevel.Debug);
                        var cachedBars = barStore.GetBars(request.Periodicity, request.MarketMode, request.Symbol)
                            .Cast<Bar>().ToList();

                        // An alternative store that yields no bars for this periodicity, market
                        // mode and symbol falls through to a normal datafeed request.
                        if (cachedBars.Count > 0)
                        {
                            // Use a background task to avoid blocking the UI
                            Task.Run(() => ApplyBarUpdates(historyDatafeedId, request, cachedBars));

                            // Send an immediate callback with what we have in cache
                            var cachedStore = new BarStore();
                            foreach (Bar b in cachedBars)
                                cachedStore.Add(b);
                            callback(df, requestId, request, cachedStore);
                            this.LogMessage($"Testing: Using {cachedBars.Count} bars from alternative BarStore for R/R tool.", SeverityLevel.Debug);
                            return;
                        }
                    }
                }

                // If we didn't bypass cache or no cache data, proceed with normal request
                this.LogMessage($"Testing: Instrument request not found in BarStore. Requesting history for BarStore. (Request bars: {request.PreviousBarsCount}; from {request.StartTime} to {request.EndTime}).", SeverityLevel.Debug);

                // This runs when the cache delivers the requested bars. The caller is answered
                // first, then a preload request refreshes the cache in the background.
                Action<int, List<Bar>> getBarsAction = (responseCode, bars) =>
                {
                    BarStore receivedStore = null;
                    if (bars != null)
                    {
                        receivedStore = new BarStore();
                        foreach (Bar b in bars)
                            receivedStore.Add(b);
                    }
                    // A negative response code is an error and is passed to the caller unchanged;
                    // any other code is replaced by the caller's request id, so callers can tell
                    // errors from successful replies by sign alone.
                    callback(df, responseCode < 0 ? responseCode : requestId, request, receivedStore);

                    if (bars != null)
                    {
                        this.LogMessage($"Testing: Received {bars.Count} bars. Requesting more in the background to update BarStore. (Request bars: {request.PreviousBarsCount}; from {request.StartTime} to {request.EndTime}).", SeverityLevel.Debug);

                        // Use a background task to avoid blocking the UI
                        Task.Run(() =>
                        {
                            // The preload passes no callback, so its result only feeds the cache
                            // and never reaches the original caller again.
                            this.GetHistory(historyDatafeedId, request, isMarketTimeOnly, isPreload: true);
                        });
                    }
                    else
                    {
                        // When no bars arrive, NumberOfBars on the shared request object is reset
                        // to zero. The request the caller already received sees this change.
                        request.NumberOfBars = 0;
                        this.LogMessage($"Testing: Error getting history. No bars for instrument {instrument.LongName}.", SeverityLevel.Debug);
                    }

                    this.LogMessage($"Testing: Total time to get history and return to chart {(DateTime.Now.GetCounterTimestamp() - t0).ToFormattedTimeString()}.", SeverityLevel.Debug);
                };

                // The same cache key as the earlier lookup (datafeed id source, instrument
                // identifier, periodicity, start time) is used, so the action is tied to that
                // entry.
                BarRequestCache.Add(
                    this.GetHistoryDatafeedId,
                    request.Instrument.InstrumentIdentifier,
                    request.Periodicity,
                    request.StartTime,
                    getBarsAction,
                    new TimeSpan?()
                    );
            }
            else
            {
                // A missing datafeed is reported through the callback with NO_DATAFEED in the id
                // slot and null bars.
                callback(df, (int)ErrorCode.NO_DATAFEED, request, null);
            }
        }

        public Task<IBarStore> GetHistoryAsync(
            DatafeedHistoryRequest request, CancellationToken? token)
        {
            // No specific datafeed is chosen here; EmptyDfId is passed as the datafeed id.
            return GetHistoryAsync(request, datafeedId: EmptyDfId, token: token);
        }

        public Task<IBarStore> GetHistoryAsync(
            DatafeedHistoryRequest request,
            Guid datafeedId,
            CancellationToken? token)
        {
            return RunHistoryRequestAsync(
                    (requestId, callback) => AsyncGetHistory(requestId, datafeedId, request, false, callback, 0, true),
                    token
                );
        }

        private Task<IBarStore> RunHistoryRequestAsync(Action<int, DatafeedHistoryBarsCallback> goAsync, CancellationToken? token)
        {
            // NO_DATA is singled out so that "no bars exist" completes normally with null rather
            // than faulting the awaiting caller.
            const int noDataErrorCode = (int)ErrorCode.NO_DATA;
            var tcs = new TaskCompletionSource<IBarStore>();
            // The id is generated before the request starts so the cancellation handler can stop
            // that same request.
            int requestId = GenerateRequestId();

            void callback(IDatafeedHistory historyDatafeed, int id, DatafeedHistoryRequest r, IBarStore bars)
            {
                // Three outcomes: bars present means success, the NO_DATA code as the id means an
                // empty result (null), and anything else faults the task. This matches the
                // convention above, where an error code travels in the id slot in place of the
                // request id.
                if (bars != null)
                    tcs.SetResult(bars);
                else if (id == noDataErrorCode)
                    tcs.SetResult(null);
                else
                    tcs.SetException(new Exception("Error occurred during pulling chart data"));
            }

            try
            {
                goAsync(requestId, callback);
            }
            catch (Exception exc)
            {
                // TrySetException is used because goAsync may already have invoked the callback
                // synchronously and completed the task before throwing.
                tcs.TrySetException(exc);
            }

            // When no token is given, the task can only finish through the callback or an
            // exception from goAsync.
            if (token != null)
            {
                // Cancellation stops the underlying request rather than cancelling the task
                // directly, so the task completes only through the callback or through a failure
                // of StopAsyncGet.
                var reg = token.Value.Register(() =>
                {
                    try
                    {
                        StopAsyncGet(requestId);
                    }
                    catch (Exception exc)
                    {
                        // A failure while stopping is surfaced on the returned task, because the
                        // registration callback has no caller to throw to.
                        tcs.TrySetException(exc);
                    }
                });
                // The registration is disposed once the task finishes in any state, so the token
                // does not keep this request's closure alive after completion.
                tcs.Task.ContinueWith(delegate { reg.Dispose(); });
            }
            return tcs.Task;
        }

        public bool StopAsyncGet(int requestId)
        {
            // Stopping from here always asks for a GUI warning if the stop fails.
            return StopRequest(requestId, true);
        }

        private bool StopRequest(int requestId, bool showGuiWarningOnException)
        {
            return true;
        }

        public void StopAllAsyncGet()
        {
        }

        public void UpdateBar(DatafeedHistoryRequest request, Bar bar)
        {
        }

        #endregion

        #region New interface implementation

        public IEnumerable<BarsUpdateInfo> GetBarsUpdateInfos()
        {
            return null;
        }

        public IEnumerable<Bar> GetBarUpdates(Guid datafeedId, IInstrument instrument, ITimeFrame timeFrame)
        {
            return null;
        }

        public void RemoveBarUpdates(Guid datafeedId, IInstrument instrument, ITimeFrame timeFrame, IEnumerable<DateTime> timestamps)
        {
        }

        public void ApplyBarUpdates(Guid datafeedId, DatafeedHistoryRequest request, IList<Bar> bars)
        {
        }

        public void ApplyBarUpdates(Guid datafeedId, ITimeFrame timeFrame, IInstrument instrument, IList<Bar> bars)
        {
        }

        public void ApplyBarUpdates(Guid datafeedId, IBarStore bars)
        {
        }

        public bool IsHistoryRequestSupported(IInstrument instrument, ITimeFrame timeFrame)
        {
            return true;
        }

        #endregion

        #region Helper Methods

        private void OnHistoryFinished(object sender, EventArgs e)
        {
        }

        private IDatafeedHistory FindHistoryDatafeed(IInstrument instrument, out Guid realDatafeedId)
        {
            realDatafeedId = EmptyDfId;
            IDatafeedHistory result = null;
            return result;
        }

        private Guid GetCurrentDefaultHistoryDatafeedId(IInstrument instrument)
        {
            return default(Guid);
        }

        private bool HasHistoryDatafeedFor(IInstrument instrument)
        {
            return true;
        }

        /// <summary>
        /// Check if an account supports a specific instrument
        /// </summary>
        /// <param name="accountConnection">The account to check</param>
        /// <param name="instrument">The instrument to check for</param>
        /// <returns>True if the account supports the instrument, false otherwise</returns>
        private static bool AccountSupportsInstrument(AccountConnection accountConnection, IInstrument instrument)
        {
            return true;
        }

        private void UpdateAccountConnections()
        {
        }

        private void CompleteRequestWithError(HistoryRequestData rqData, int ecode)
        {
        }

        internal void InvalidateRequest(HistoryRequestData requestData)
        {
        }

        public IDatafeedHistory GetCurrentHistoryDatafeed(IInstrument instrument, bool checkTradeableInstruments = true)
        {
            return null;
        }

        private void ProcessPendingRequests(object state)
        {
        }

        internal void FinishGettingHistoryHelper(HistoryRequestData state)
        {
        }

        #endregion Helper Methods

        #region Logging

        public void LogException(Exception ex, string message = "")
        {
        }

        public void LogWarning(string message, params object[] args)
        {
        }

        #endregion Logging

        #region Additional Helper Methods

        private void LoadSettings()
        {
        }

        private void InitializeDatafeeds()
        {
        }

        private void OnDatafeedConnected(object sender, DatafeedConnectedEventArgs e)
        {
        }

        private void OnDatafeedDisconnected(object sender, DatafeedDisconnectedEventArgs e)
        {
        }

        private void ReleaseDatafeeds()
        {
        }

        internal void LogNotSupportedRequest(HistoryRequestData data)
        {
        }

        #endregion
    }
}
