/*
 * Loads bar history from connected history datafeeds into a local store and answers requests for
 * it, either straight from cached bar stores or by fetching. Each fetch is queued in a
 * RequestsConveyer, whose worker ProcessPendingRequests hands it to a Pipeline of units.
 * RequestNextPart then fetches the datafeed request parts one at a time and saves each one, and
 * OnPipelineItemDone delivers the finished bars or an error code to the caller's callback. The map
 * of connected datafeeds and the instrument-to-datafeed memo are shared and guarded by syncRoot,
 * while recorded bar updates use their own lock. Load must run before any request, because it
 * creates the store, conveyer, pipeline and cache; Unload stops running requests and detaches the
 * datafeed events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;
using System.Threading;
using ValbeZa.Helper.Cache;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.HistoryManager.BarBuilders;
using ValbeZa.HistoryManager.Pipelines;
using ValbeZa.Helper.Pipelines;
using ValbeZa.SqliteHistory;
using JetBrains.Annotations;
using ValbeZa.HistoryManager.Properties;
using Microsoft.Data.Sqlite;
using static ValbeZa.SqliteHistory.ErrorCode;

namespace ValbeZa.HistoryManager
{
    /// <summary>
    /// History manager plugin. It picks a history datafeed per instrument, serves history through a
    /// cache path or a queued pipeline path, and records bar updates that are later laid over
    /// fetched bars.
    /// </summary>
    public class HistoryManager : PluginBaseImpl, IHistoryManager
    {
        #region Plugin implementation

        /// <summary>
        /// Returned by Id; being static readonly, every instance reports this same id.
        /// </summary>
        private static readonly Guid pluginId = new Guid("14B02328-DDFD-4f67-851A-8EEF5D7A5486");

        /// <summary>
        /// Datafeed id meaning "none chosen". Overloads without a datafeed id pass it, and
        /// ResolveHistoryDatafeed then finds no datafeed manager with this id and falls back to the
        /// instrument's default. FindHistoryDatafeed also reports it when no datafeed or manager is
        /// found.
        /// </summary>
        internal static readonly Guid EmptyDfId = new Guid("B30CF396-2DF0-4c8f-8F56-442D146E7518");

        public override Guid Id
        {
            get
            {
                return pluginId;
            }
        }

        public override string Name { get; } = "History Manager";
        public override string Description { get; } = "Loads bar history from the datafeeds into the history database and serves it in any time frame.";

        /// <summary>
        /// Only the maps and the lock exist after construction; historyStore, requestsConveyer,
        /// pipeline and BarRequestCache stay null until Load runs.
        /// </summary>
        public HistoryManager()
        {
            syncRoot = new object();
            datafeedInstruments = new Dictionary<IDatafeed, HashSet<string>>();
            requestGroups = new Dictionary<int, List<int>>();
            instrumentDatafeeds = new Dictionary<IInstrument, IDatafeedHistory>();
        }

        /// <summary>
        /// Bars already loaded for charts, keyed by datafeed, instrument, time frame and start.
        /// </summary>
        internal BarRequestCache BarRequestCache { get; private set; }

        /// <summary>
        /// The bar updates recorded this session, per datafeed, instrument and time frame.
        /// </summary>
        private readonly List<BarsUpdateInfo> barsUpdateInfos = new List<BarsUpdateInfo>();

        /// <summary>
        /// Guards datafeedInstruments, instrumentDatafeeds, accountConnections and the subscriber
        /// list of HistoryInvalidated.
        /// </summary>
        private readonly object syncRoot;
        private ATRCache atrCache;
        private HistoryStore historyStore;
        /// <summary>
        /// Shared by caller request ids and pipeline item ids; both are taken from
        /// GenerateRequestId, so they are drawn from one sequence.
        /// </summary>
        private int requestCounter;
        private int pendingRequestCount;
        /// <summary>
        /// Counts calls of ProcessPendingRequests that are inside their synchronous part; the
        /// fetches they start are not counted.
        /// </summary>
        private int runningRequestCount;
        private int historyHelperState;
        private bool isLoaded;
        /// <summary>
        /// Distinct non-null account connections of the connected datafeeds, rebuilt by
        /// UpdateAccountConnections.
        /// </summary>
        private List<AccountConnection> accountConnections;
        private RequestsConveyer requestsConveyer;
        private Pipeline pipeline;

        internal HistoryStore HistoryStore => historyStore;

        /// <summary>
        /// The queued and running requests.
        /// </summary>
        internal RequestsConveyer RequestDataList => requestsConveyer;

        public override void Load()
        {
            // ATHelper is initialised before LoadSettings, because LoadSettings writes
            // ATHelper.Instance.HistoryDirectory; both happen before the HistoryStore is created.
            ATHelper.Init(Core);
            LoadSettings();
            historyStore = new HistoryStore(Core);
            atrCache = new ATRCache(Core);
            // The conveyer runs ProcessPendingRequests for each request it starts, passing the
            // HistoryRequestData as the state object.
            requestsConveyer = new RequestsConveyer(ProcessPendingRequests);
            // Units run in the listed order. ProcessPendingRequests reads DatafeedRequestParts
            // right after adding an item, and OnPipelineItemDone reads Result and ErrorCode, so
            // these fields of HistoryRequestData are what the units and this class exchange.
            pipeline = new Pipeline(new IPipelineUnit[]
            {
                new DatafeedRequestConverterUnit(Core), new ComplexTimeFrameRequestUnit(Core), new BarsCountCheckerUnit(Core),
                new ComplexTimeFrameReducerUnit(Core), new BarsCombinerUnit(Core), new CacheCheckerUnit(Core),
            });
            // On a cache miss the cache loads through GetHistory, which queues with useBarCache
            // false, so the load goes to the conveyer and does not come back into the cache path.
            BarRequestCache = new BarRequestCache((datafeedId, request, callback) => GetHistory(datafeedId, request, callback, request.IsMarketTimeonly));
            // Comes last: OnDatafeedConnected pumps requestsConveyer, which must already exist.
            InitializeDatafeeds();
            isLoaded = true;
            LogMessage("Load History Manager Plugin: history database in " + ATHelper.Instance.OEMHomePath, SeverityLevel.Debug);
        }

        private bool isInitialized;
        /// <summary>
        /// Connected history datafeeds, each with the symbols it announced when it connected.
        /// Datafeeds that are not IDatafeedHistory are never added.
        /// </summary>
        private readonly Dictionary<IDatafeed, HashSet<string>> datafeedInstruments;
        private readonly Dictionary<int, List<int>> requestGroups;
        /// <summary>
        /// Memo of the datafeed FindHistoryDatafeed chose per instrument. It is trusted only while
        /// that datafeed is still in datafeedInstruments and is cleared whenever the connected set
        /// changes.
        /// </summary>
        private readonly Dictionary<IInstrument, IDatafeedHistory> instrumentDatafeeds;

        /// <summary>
        /// Backing delegate for HistoryInvalidated. Subscription changes are locked;
        /// ClearHistoryData and InvalidateRequest raise it without the lock through a
        /// null-conditional call.
        /// </summary>
        private EventHandler<HistoryInvalidatedEventArgs> historyInvalidated;

        public override void Unload()
        {
            // Requests are stopped while their datafeeds are still known; only then are the events
            // detached and the maps cleared.
            StopAllAsyncGet();
            ReleaseDatafeeds();
            isLoaded = false;
        }

        public event EventHandler<HistoryInvalidatedEventArgs> HistoryInvalidated
        {
            add { lock (syncRoot) historyInvalidated += value; }
            remove { lock (syncRoot) historyInvalidated -= value; }
        }

        void IHistoryManager.AsyncGetHistory(int requestId, Guid datafeedId,
            DatafeedHistoryRequest request,
            bool isMarketTimeOnly,
            DatafeedHistoryBarsCallback callback,
            int milliseconds, bool useBarCache)
        {
            // Explicit interface member; forwards unchanged to the public overload.
            AsyncGetHistory(requestId, datafeedId, request, isMarketTimeOnly, callback, milliseconds, useBarCache);
        }

        public bool ExistsHistoryDatafeed(IInstrument instrument)
        {
            return HasHistoryDatafeedFor(instrument);
        }

        #endregion

        #region IHistoryManager implementation

        /// <summary>
        /// Set by AsyncGetHistory to the latest request, before its datafeed is resolved or the
        /// time frame is updated.
        /// </summary>
        public DatafeedHistoryRequest LastRequest { get; private set; }

        public int GenerateRequestId()
        {
            // Atomic, so concurrent callers get distinct ids; the first id is 1, and after
            // int.MaxValue the value wraps to int.MinValue.
            return Interlocked.Increment(ref requestCounter);
        }

        /// <summary>
        /// Returns the ATR for the given <paramref name="instrument"/> and <paramref name="timeFrame"/>.
        /// </summary>
        public async Task<double> ATRAsync([NotNull] IInstrument instrument, [NotNull] ITimeFrame timeFrame)
        {
            return await atrCache.GetValueAsync(instrument, timeFrame);
        }

        public bool HasHistoryData(Guid datafeedId)
        {
            // Answered by the store's worker for the whole datafeed, with no instrument or time
            // frame.
            return historyStore.Worker.HasHistoryData(datafeedId);
        }

        public void ClearHistoryData(DatafeedHistoryRequest request)
        {
            // The request's own datafeed is not used: the instrument's default history datafeed is
            // cleared.
            var datafeedId = GetCurrentDefaultHistoryDatafeedId(request.Instrument);
            historyStore.Worker.ClearHistoryData(datafeedId, request, true);
            // Cached bar stores of the instrument are dropped after the database clear, so later
            // cache hits cannot return the removed bars.
            BarRequestCache.Clear(request.Instrument);
            // Id 0 is passed because this clear belongs to no running request.
            historyInvalidated?.Invoke(this, new HistoryInvalidatedEventArgs(0, request));
        }

        public void ClearHistoryData(Guid datafeedId,
            IInstrument instrument = null, bool showGuiWarningOnException = false)
        {
            try
            {
                // The datafeed's write lock is held only while the database rows are removed; a
                // null instrument clears the whole datafeed.
                using (historyStore.Locker.LockDatafeedForWrite(datafeedId))
                {
                    if (instrument == null)
                        historyStore.Worker.ClearHistoryData(datafeedId);
                    else
                        historyStore.Worker.ClearHistoryData(datafeedId, instrument);
                }
                BarRequestCache.Clear(instrument);
            }
            catch (Exception ex)
            {
                // The object cast lets ?? mix the two types: the message names the instrument when
                // one is given, otherwise the datafeed id.
                var message = string.Format(Resources.Str_HistoryManager_UnableToClearHistory,
                    (object)instrument ?? datafeedId, ATHelper.Instance.OEMHomePath);
                LogException(ex, message);
                // Failures are always logged; a message box is shown only on request.
                if (showGuiWarningOnException)
                    System.Windows.Forms.MessageBox.Show(message, Name);
            }
        }

        public void AsyncGetHistory(int requestId,
            DatafeedHistoryRequest request,
            bool isMarketTimeOnly,
            DatafeedHistoryBarsCallback callback,
            int milliseconds,
            bool useBarCache)
        {
            // With EmptyDfId, the datafeed is chosen from the request's instrument.
            AsyncGetHistory(requestId, EmptyDfId, request, isMarketTimeOnly, callback, milliseconds, useBarCache);
        }

        public void AsyncGetHistory(int requestId,
            Guid datafeedId,
            DatafeedHistoryRequest request,
            bool isMarketTimeOnly,
            DatafeedHistoryBarsCallback callback,
            int milliseconds,
            bool useBarCache)
        {
            LastRequest = request;
            // Resolution runs inside the delegate so that, for a time frame that needs updating,
            // it happens after UpdateAsync has finished, on the continuation's thread.
            Action getHistory = () =>
            {
                var df = ResolveHistoryDatafeed(datafeedId, request, out var historyDatafeedId);
                if (useBarCache)
                    GetHistoryWithBarCache(requestId, request, isMarketTimeOnly, callback, milliseconds, useBarCache, df, historyDatafeedId);
                else
                    QueueHistoryRequest(requestId, df, historyDatafeedId, request, isMarketTimeOnly, callback, milliseconds, useBarCache);
            };
            // A size of the bars that comes from the instrument (ticks, an ATR) is worked out before they are built;
            // any other request goes on at once, on the caller's thread.
            if (request.TimeFrame.NeedsUpdate)
                request.TimeFrame.UpdateAsync(request.Instrument).ContinueWith(t => getHistory());
            else
                getHistory();
        }

        /// <summary>
        /// Returns the connected history datafeed of the given manager id. If there is none, or
        /// that manager is a broker but not a datafeed provider, the instrument's default datafeed
        /// is used instead, and realDatafeedId is replaced by its id. Example: with EmptyDfId no
        /// manager matches, so the default of request.Instrument is returned.
        /// </summary>
        private IDatafeedHistory ResolveHistoryDatafeed(Guid datafeedId, DatafeedHistoryRequest request, out Guid realDatafeedId)
        {
            realDatafeedId = datafeedId;
            var df = this.GetHistoryDatafeedFor(datafeedId);

            // If this is an empty datafeed or a start broker, find the default
            if (df == null || (df.DatafeedManager?.IsBroker == true && df.DatafeedManager?.IsDatafeedProvider == false))
            {
                // The id comes from FindHistoryDatafeed's memo, so it matches the datafeed
                // returned on the next line unless the connected set changes between the two
                // calls.
                realDatafeedId = GetCurrentDefaultHistoryDatafeedId(request.Instrument);
                df = GetCurrentHistoryDatafeed(request.Instrument);
            }
            return df;
        }

        /// <summary>
        /// A request is queued only with a datafeed and a non-empty symbol. Otherwise the callback
        /// runs at once, on the caller's thread, with NO_DATAFEED and null bars.
        /// </summary>
        private void QueueHistoryRequest(int requestId, IDatafeedHistory df, Guid historyDatafeedId, DatafeedHistoryRequest request, bool isMarketTimeOnly, DatafeedHistoryBarsCallback callback, int milliseconds, bool useBarCache)
        {
            if (df != null && !string.IsNullOrEmpty(request.Instrument?.Symbol))
            {
                // The request data carries the caller's id and callback; the conveyer's worker and
                // the pipeline read it later.
                HistoryRequestData requestData = new HistoryRequestData(this, requestId, df, request, callback) { IsMarketTimeOnly = isMarketTimeOnly, UseBarCache = useBarCache };
                requestsConveyer.ProcessRequest(requestData);
            }
            else
            {
                callback(df, (int)ErrorCode.NO_DATAFEED, request, null);
            }
        }

        /// <summary>
        /// Decision order: no datafeed or no instrument gives NO_DATAFEED; bypass fetches directly;
        /// a cached store that qualifies answers at once; risk/reward tools may take any cached
        /// store of the same periodicity; otherwise the cache is asked to load, and getBarsAction
        /// answers. Every direct fetch queues under a new id from GenerateRequestId, not requestId.
        /// </summary>
        private void GetHistoryWithBarCache(int requestId, DatafeedHistoryRequest request, bool isMarketTimeOnly, DatafeedHistoryBarsCallback callback, int milliseconds, bool useBarCache, IDatafeedHistory df, Guid historyDatafeedId)
        {
            if (df != null)
            {
                var instrument = request.Instrument;

                // With a datafeed but no instrument, the caller is answered at once with
                // NO_DATAFEED and null bars.
                if (instrument == null)
                {
                    callback(df, (int)ErrorCode.NO_DATAFEED, request, null);
                    return;
                }

                // Start time used only by the debug timing messages below.
                long t0 = DateTime.Now.GetCounterTimestamp();

                // Check if this is a risk/reward tool first - these need special handling
                bool isRiskRewardTool = request.Instrument is RiskReward || this.IsRiwa(historyDatafeedId);
                // Risk/reward averages get the same relaxed cache rules as risk/reward tools.
                bool isRiskRewardAverage = request.Instrument is RiskRewardAverage;

                // Check if we specifically need to skip cache
                bool bypassCache = request.ReloadHistory || request.BarsCount < 0 || !useBarCache;

                // Example: BarsCount -1 or ReloadHistory true skips every cache lookup and goes to
                // GetHistory.
                if (bypassCache)
                {
                    this.LogMessage($"Testing: Bypassing HistoryManager barStore/barCache and retrieving history directly from datafeed.", SeverityLevel.Debug);
                    request.Instrument = instrument;
                    // The caller's callback is handed on directly, so it receives the conveyer's
                    // result or error code.
                    this.GetHistory(historyDatafeedId, request, callback, isMarketTimeOnly);
                    this.LogMessage($"Testing: Retrieved history directly from datafeed in {DateTime.Now.SubtractCounterTimestamp(t0).ToFormattedTimeString()}.", SeverityLevel.Debug);
                    return;
                }

                // Try to get from cache with potentially less strict criteria for historical data
                // especially important for risk/reward tools
                BarRequestCacheElement barRequestCacheElement =
                    BarRequestCache.Add(this.GetHistoryDatafeedId, request.Instrument, request.TimeFrame, request.FromDate);

                // Fast path: If we have the exact data requested in cache
                if (barRequestCacheElement.BarStore != null && !barRequestCacheElement.BarStore.IsEmpty)
                {
                    this.LogMessage($"Testing: Found request in BarStore cache, checking if it meets criteria.", SeverityLevel.Debug);
                        
                    // Bars are taken for the request's time frame, market-time flag and symbol,
                    // and copied into a list so the checks below scan a fixed snapshot.
                    var barStoreData = barRequestCacheElement.BarStore
                        .GetBars(request.TimeFrame, request.IsMarketTimeonly, request.Instrument.Symbol)
                        .Cast<Bar>()
                        .ToList();

                    // For risk/reward tools, we need to use less strict conditions
                    bool useCachedData = false;
                    // Risk/reward tools accept any non-empty cached series. Only when it fails to
                    // span FromDate..ToDate is a datafeed fetch made instead.
                    if (isRiskRewardTool || isRiskRewardAverage)
                    {
                        // For R/R tools with cached data, we just need some bars
                        useCachedData = barStoreData.Count > 0;

                        if (useCachedData)
                        {
                            // If we have data but it doesn't cover the requested range, we'll update just the necessary part
                            bool coversRange = barStoreData.Count > 0 &&
                                               barStoreData.First().Timestamp <= request.FromDate &&
                                               barStoreData.Last().Timestamp >= request.ToDate;

                            // Example: cached bars from 10:00 to 11:00 and a request from 10:30 to
                            // 11:30. The last bar, 11:00, is before ToDate, so the range is not
                            // covered and a datafeed fetch answers instead.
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
                                        barStoreData.First().Timestamp <= request.FromDate &&
                                        barStoreData.Last().Timestamp >= request.ToDate;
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
                            cachedBars.AddRange(barStoreData.Where(b => b.Timestamp >= request.FromDate && b.Timestamp <= request.ToDate));
                        }

                        // Use a background task to avoid blocking the UI
                        Task.Run(() => ApplyBarUpdates(historyDatafeedId, request, cachedBars));

                        // Send an immediate callback with what we have in cache
                        var cachedStore = new BarStore(request.Instrument, request.TimeFrame);
                        // The bars are copied into a new store, so the caller's store is separate
                        // from the one held by the cache.
                        foreach (Bar b in cachedBars)
                            cachedStore.Add(b);
                        // A cache hit answers with the caller's requestId as the id.
                        callback(df, requestId, request, cachedStore);
                        this.LogMessage($"Testing: Provided {cachedBars.Count} bars from cache.", SeverityLevel.Debug);
                        return;
                    }
                }

                // We need to specifically check if this is a risk/reward tool but BarStore isn't found correctly
                if ((isRiskRewardTool || isRiskRewardAverage) && (barRequestCacheElement.BarStore == null))
                {
                    // Reached only when the cache element has no store at all; an element whose
                    // store exists but did not qualify goes straight to the cache load.
                    this.LogMessage($"Testing: R/R tool with no matching cache key. Looking for any cached data we can use.", SeverityLevel.Debug);

                    // Try to find any usable data for this instrument with correct timeframe
                    var barStore = BarRequestCache.FindBarStoreForInstrument(
                        instrument,
                        request.TimeFrame.Periodicity,
                        request.TimeFrame.Value);

                    // The alternative store is matched by instrument, periodicity and value only,
                    // not by start date, so it may start at any time.
                    if (barStore != null && !barStore.IsEmpty)
                    {
                        this.LogMessage($"Testing: Found alternative BarStore for R/R tool, using it", SeverityLevel.Debug);
                        var cachedBars = barStore.GetBars(request.TimeFrame, request.IsMarketTimeonly, request.Instrument.Symbol)
                            .Cast<Bar>().ToList();

                        // An alternative store with no bars for this symbol and flag falls through
                        // to the cache load.
                        if (cachedBars.Count > 0)
                        {
                            // Use a background task to avoid blocking the UI
                            Task.Run(() => ApplyBarUpdates(historyDatafeedId, request, cachedBars));

                            // Send an immediate callback with what we have in cache
                            var cachedStore = new BarStore(request.Instrument, request.TimeFrame);
                            foreach (Bar b in cachedBars)
                                cachedStore.Add(b);
                            callback(df, requestId, request, cachedStore);
                            this.LogMessage($"Testing: Using {cachedBars.Count} bars from alternative BarStore for R/R tool.", SeverityLevel.Debug);
                            return;
                        }
                    }
                }

                // If we didn't bypass cache or no cache data, proceed with normal request
                this.LogMessage($"Testing: Instrument request not found in BarStore. Requesting history for BarStore. (Request bars: {request.BarsCount}; from {request.FromDate} to {request.ToDate}).", SeverityLevel.Debug);

                // Runs with the loaded bars. A negative response code is passed to the callback
                // unchanged; any other code is replaced by requestId. Null bars give the callback
                // a null store.
                Action<int, List<Bar>> getBarsAction = (responseCode, bars) =>
                {
                    BarStore receivedStore = null;
                    if (bars != null)
                    {
                        receivedStore = new BarStore(request.Instrument, request.TimeFrame);
                        foreach (Bar b in bars)
                            receivedStore.Add(b);
                    }
                    // The callback is invoked before the background preload starts, so the caller
                    // is answered without waiting for it.
                    callback(df, responseCode < 0 ? responseCode : requestId, request, receivedStore);

                    if (bars != null)
                    {
                        this.LogMessage($"Testing: Received {bars.Count} bars. Requesting more in the background to update BarStore. (Request bars: {request.BarsCount}; from {request.FromDate} to {request.ToDate}).", SeverityLevel.Debug);

                        // Use a background task to avoid blocking the UI
                        Task.Run(() =>
                        {
                            // The same request is fetched again as a preload, whose result only
                            // refreshes the cached store through BarRequestCache.Update.
                            this.GetHistory(historyDatafeedId, request, isMarketTimeOnly, isPreload: true);
                        });
                    }
                    else
                    {
                        // When no bars arrive, the bar count on the shared request object is reset
                        // to zero. The request the caller already received sees this change.
                        request.SetBarsCount(0, request.ToDate);
                        // Reached when the load delivered null bars, after the callback has
                        // already had its null store.
                        this.LogMessage($"Testing: Error getting history. No bars for instrument {instrument.Symbol}.", SeverityLevel.Debug);
                    }

                    this.LogMessage($"Testing: Total time to get history and return to chart {(DateTime.Now.GetCounterTimestamp() - t0).ToFormattedTimeString()}.", SeverityLevel.Debug);
                };

                // Registers getBarsAction with the cache element for this datafeed, instrument,
                // time frame and start date, passing a null time span; on this path the result
                // reaches the caller through getBarsAction.
                BarRequestCache.Add(
                    this.GetHistoryDatafeedId,
                    request.Instrument,
                    request.TimeFrame,
                    request.FromDate,
                    getBarsAction,
                    new TimeSpan?()
                    );
            }
            else
            {
                // No datafeed resolved: the callback runs at once with NO_DATAFEED and null bars.
                callback(df, (int)ErrorCode.NO_DATAFEED, request, null);
            }
        }

        public Task<IBarStore> GetHistoryAsync(
            DatafeedHistoryRequest request, CancellationToken? token)
        {
            // EmptyDfId lets the instrument choose the datafeed.
            return GetHistoryAsync(request, datafeedId: EmptyDfId, token: token);
        }

        public Task<IBarStore> GetHistoryAsync(
            DatafeedHistoryRequest request,
            Guid datafeedId,
            CancellationToken? token)
        {
            // Always uses the bar cache, without market-time-only, and with a milliseconds value
            // of 0.
            return RunHistoryRequestAsync(
                    (requestId, callback) => AsyncGetHistory(requestId, datafeedId, request, false, callback, 0, true),
                    token
                );
        }

        /// <summary>
        /// Wraps the callback API in a Task. Bars complete the task with that store; NO_DATA as the
        /// id completes it with null; any other null-bars outcome faults it. A synchronous throw
        /// from goAsync also faults it.
        /// </summary>
        private Task<IBarStore> RunHistoryRequestAsync(Action<int, DatafeedHistoryBarsCallback> goAsync, CancellationToken? token)
        {
            const int noDataErrorCode = (int)ErrorCode.NO_DATA;
            var tcs = new TaskCompletionSource<IBarStore>();
            int requestId = GenerateRequestId();

            // SetResult and SetException are not the Try forms, so a second invocation of this
            // callback would throw InvalidOperationException inside the caller of the callback.
            void callback(IDatafeedHistory historyDatafeed, int id, DatafeedHistoryRequest r, IBarStore bars)
            {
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
                tcs.TrySetException(exc);
            }

            // The token does not complete the task itself: cancelling asks StopAsyncGet to stop
            // requestId, and only an exception from that call faults the task.
            if (token != null)
            {
                var reg = token.Value.Register(() =>
                {
                    try
                    {
                        StopAsyncGet(requestId);
                    }
                    catch (Exception exc)
                    {
                        tcs.TrySetException(exc);
                    }
                });
                // The registration is disposed once the task ends in any state, so a later cancel
                // no longer calls StopAsyncGet.
                tcs.Task.ContinueWith(delegate { reg.Dispose(); });
            }
            return tcs.Task;
        }

        public bool StopAsyncGet(int requestId)
        {
            // Shows a message box if stopping at the datafeed fails.
            return StopRequest(requestId, true);
        }

        /// <summary>
        /// False only when the conveyer no longer holds the id. Otherwise the request is flagged,
        /// the datafeed is told to stop, any failure of that is logged, and the request is always
        /// finished in the conveyer, returning true.
        /// </summary>
        private bool StopRequest(int requestId, bool showGuiWarningOnException)
        {
            var requestData = requestsConveyer.Find(requestId);
            if (requestData == null)
                return false;

            try
            {
                // Flagged before the datafeed is told to stop, so the flag is already set if the
                // datafeed answers during StopAsyncGet.
                requestData.IsCancellationRequested = true;
                requestData.DatafeedHistory.StopAsyncGet(requestId);
            }
            catch (Exception ex)
            {
                LogException(ex, "Stopping history request " + requestId);
                if (showGuiWarningOnException)
                    System.Windows.Forms.MessageBox.Show(ex.Message, Name);
            }
            requestsConveyer.Finish(requestData);
            return true;
        }

        public void StopAllAsyncGet()
        {
            // Null before Load, so calling this early does nothing.
            if (requestsConveyer == null)
                return;
            // Each request is stopped without message boxes, as used from Unload.
            foreach (var requestData in requestsConveyer.GetAll())
                StopRequest(requestData.RequestId, false);
        }

        public void UpdateBar(DatafeedHistoryRequest request, Bar bar)
        {
            // Updates are stored under the instrument's default datafeed, whatever datafeed the
            // request came from.
            var datafeedId = GetCurrentDefaultHistoryDatafeedId(request.Instrument);
            historyStore.Worker.UpdateBar(datafeedId, request, bar);
            lock (barsUpdateInfos)
            {
                // At most one entry per datafeed, instrument and time frame; later updates for the
                // same combination add nothing.
                if (!barsUpdateInfos.Any(i => i.DatafeedId == datafeedId && Equals(i.Instrument, request.Instrument) && Equals(i.TimeFrame, request.TimeFrame)))
                    barsUpdateInfos.Add(new BarsUpdateInfo { DatafeedId = datafeedId, Instrument = request.Instrument, TimeFrame = request.TimeFrame });
            }
        }

        #endregion

        #region New interface implementation

        public IEnumerable<BarsUpdateInfo> GetBarsUpdateInfos()
        {
            // Returns a copy taken under the lock, so callers can enumerate it while updates are
            // being added.
            lock (barsUpdateInfos)
                return barsUpdateInfos.ToList();
        }

        public IEnumerable<Bar> GetBarUpdates(Guid datafeedId, IInstrument instrument, ITimeFrame timeFrame)
        {
            return historyStore.Worker.GetBarUpdates(datafeedId, instrument, timeFrame);
        }

        public void RemoveBarUpdates(Guid datafeedId, IInstrument instrument, ITimeFrame timeFrame, IEnumerable<DateTime> timestamps)
        {
            historyStore.Worker.RemoveBarUpdates(datafeedId, instrument, timeFrame, timestamps);
            // The summary entry is removed only once the store holds no update for that
            // combination.
            if (historyStore.Worker.GetBarUpdates(datafeedId, instrument, timeFrame).Count == 0)
                lock (barsUpdateInfos)
                    barsUpdateInfos.RemoveAll(i => i.DatafeedId == datafeedId && Equals(i.Instrument, instrument) && Equals(i.TimeFrame, timeFrame));
        }

        /// <summary>
        /// Replaces, in place, each bar that has a recorded update with the same timestamp.
        /// Example: bars at 10:00, 10:05 and 10:10 with an update stored at 10:05; only bars[1] is
        /// replaced.
        /// </summary>
        public void ApplyBarUpdates(Guid datafeedId, DatafeedHistoryRequest request, IList<Bar> bars)
        {
            if (bars == null || bars.Count == 0)
                return;

            // A recorded update replaces the bar of its time.
            var range = new ValbeZa.Plugins.Utils.DateTimeRange(bars[0].Timestamp, bars[bars.Count - 1].Timestamp);
            // Two updates with the same timestamp would make ToDictionary throw ArgumentException.
            var updates = historyStore.Worker.GetBarUpdates(datafeedId, request, range).ToDictionary(b => b.Timestamp);
            if (updates.Count == 0)
                return;
            for (var i = 0; i < bars.Count; i++)
                if (updates.TryGetValue(bars[i].Timestamp, out var update))
                    bars[i] = update;
        }

        public void ApplyBarUpdates(Guid datafeedId, ITimeFrame timeFrame, IInstrument instrument, IList<Bar> bars)
        {
            // The request object only carries the instrument and time frame for the lookup.
            ApplyBarUpdates(datafeedId, new DatafeedHistoryRequest(instrument, timeFrame, 1), bars);
        }

        public void ApplyBarUpdates(Guid datafeedId, IBarStore bars)
        {
            // The store itself is passed as the list, so its bars are replaced inside the store.
            ApplyBarUpdates(datafeedId, bars.TimeFrame, bars.Instrument, bars);
        }

        public bool IsHistoryRequestSupported(IInstrument instrument, ITimeFrame timeFrame)
        {
            // Requires a non-null, non-empty time frame and a datafeed that passes the account's
            // instrument filter.
            return timeFrame != null && !timeFrame.IsEmpty && GetCurrentHistoryDatafeed(instrument) != null;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Called when a request's parts are all fetched, and only from RequestNextPart.
        /// </summary>
        private void OnHistoryFinished(object sender, EventArgs e)
        {
            // A datafeed has room for its next waiting request.
            requestsConveyer.Pump();
        }

        /// <summary>
        /// Uses the memo only while the memoized datafeed is still connected. Otherwise it ranks
        /// the connected history datafeeds and memoizes the first one for a non-null instrument.
        /// Example: A connected first and only announced other symbols, while B announced this
        /// symbol; A ranks 2 and B ranks 1, so B is chosen.
        /// </summary>
        private IDatafeedHistory FindHistoryDatafeed(IInstrument instrument, out Guid realDatafeedId)
        {
            realDatafeedId = EmptyDfId;
            IDatafeedHistory result = null;
            lock (syncRoot)
            {
                if (instrument != null && instrumentDatafeeds.TryGetValue(instrument, out var known) && datafeedInstruments.ContainsKey(known))
                {
                    result = known;
                }
                else
                {
                    // The connected history datafeed the instrument is mapped to comes first, then one
                    // that announced it, then the others in the order they connected.
                    result = datafeedInstruments
                        .Where(p => p.Key is IDatafeedHistory)
                        .OrderBy(p => instrument == null ? 2 : DatafeedsHelper.IsKnownInstrument4Datafeed(p.Key, instrument) ? 0 : p.Value.Contains(instrument.Symbol) ? 1 : 2)
                        .Select(p => (IDatafeedHistory)p.Key)
                        .FirstOrDefault();
                    if (result != null && instrument != null)
                        instrumentDatafeeds[instrument] = result;
                }
                // A datafeed without a manager is reported as EmptyDfId.
                if (result != null)
                    realDatafeedId = result.DatafeedManager?.Id ?? EmptyDfId;
            }
            return result;
        }

        private Guid GetCurrentDefaultHistoryDatafeedId(IInstrument instrument)
        {
            // Goes through the memo and may set it, like any FindHistoryDatafeed call.
            FindHistoryDatafeed(instrument, out var realDatafeedId);
            return realDatafeedId;
        }

        private bool HasHistoryDatafeedFor(IInstrument instrument)
        {
            return FindHistoryDatafeed(instrument, out _) != null;
        }

        /// <summary>
        /// Check if an account supports a specific instrument
        /// </summary>
        /// <param name="accountConnection">The account to check</param>
        /// <param name="instrument">The instrument to check for</param>
        /// <returns>True if the account supports the instrument, false otherwise</returns>
        private static bool AccountSupportsInstrument(AccountConnection accountConnection, IInstrument instrument)
        {
            // A connection without a filter accepts every instrument.
            return accountConnection.DatafeedInstrumentsFilter == null || accountConnection.DatafeedInstrumentsFilter.IsMatch(instrument);
        }

        private void UpdateAccountConnections()
        {
            // Called outside any syncRoot lock by its callers; it takes the lock itself.
            lock (syncRoot)
            {
                accountConnections = datafeedInstruments.Keys
                    .Select(d => d.AccountConnection)
                    .Where(a => a != null)
                    .Distinct()
                    .ToList();
                // The datafeed of an instrument is found again against the new connections.
                instrumentDatafeeds.Clear();
            }
        }

        /// <summary>
        /// The request is finished in the conveyer before the callback runs. The callback gets the
        /// error code in place of the request id, with null bars.
        /// </summary>
        private void CompleteRequestWithError(HistoryRequestData rqData, int ecode)
        {
            requestsConveyer.Finish(rqData);
            rqData.Callback?.Invoke(rqData.DatafeedHistory, ecode, rqData.Request, null);
        }

        /// <summary>
        /// The event carries the request's own id, unlike the id 0 raised by ClearHistoryData.
        /// </summary>
        internal void InvalidateRequest(HistoryRequestData requestData)
        {
            requestData.IsInvalidated = true;
            historyInvalidated?.Invoke(this, new HistoryInvalidatedEventArgs(requestData.RequestId, requestData.Request));
        }

        /// <summary>
        /// Returns the found datafeed unless all of these hold: the check is on, the instrument is
        /// non-null, the datafeed has an account, and that account's filter rejects the instrument.
        /// In that case it returns null.
        /// </summary>
        public IDatafeedHistory GetCurrentHistoryDatafeed(IInstrument instrument, bool checkTradeableInstruments = true)
        {
            var datafeed = FindHistoryDatafeed(instrument, out _);
            return datafeed == null || !checkTradeableInstruments || instrument == null || datafeed.AccountConnection == null
                   || AccountSupportsInstrument(datafeed.AccountConnection, instrument)
                ? datafeed
                : null;
        }

        /// <summary>
        /// Worker that the conveyer calls for each request. Requests that are stopped or
        /// unsupported are finished here. An exception finishes the request with DATAFEED_ERROR.
        /// </summary>
        private void ProcessPendingRequests(object state)
        {
            var requestData = (HistoryRequestData)state;
            Interlocked.Increment(ref runningRequestCount);
            try
            {
                // A request stopped while it was waiting is finished without any callback.
                if (requestData.IsStop)
                {
                    requestsConveyer.Finish(requestData);
                    return;
                }

                var request = requestData.Request;
                // Re-checked here because the datafeed set may have changed since the request was
                // queued.
                if (!IsHistoryRequestSupported(request.Instrument, request.TimeFrame))
                {
                    LogNotSupportedRequest(requestData);
                    CompleteRequestWithError(requestData, (int)ErrorCode.NOT_SUPPORTED);
                    return;
                }

                // The pipeline converts the request to the datafeed's, checks the database for it and
                // builds the requested bars once the missing parts are stored.
                requestData.PipelineItemId = GenerateRequestId();
                // The pipeline item id is separate from RequestId; CompleteItem and CancelItem use
                // it.
                pipeline.AddItem(new PipelineItem<HistoryRequestData>(requestData.PipelineItemId)
                    { UserData = requestData, CompleteAction = OnPipelineItemDone });
                // Fetching starts here only if DatafeedRequestParts was set while the item was
                // added; otherwise nothing is fetched from this method.
                if (requestData.DatafeedRequestParts != null)
                    RequestNextPart(requestData);
            }
            catch (Exception ex)
            {
                LogException(ex, "History request " + requestData.RequestId);
                CompleteRequestWithError(requestData, (int)ErrorCode.DATAFEED_ERROR);
            }
            finally
            {
                // Decremented in finally, so early returns and exceptions also keep the count
                // balanced.
                Interlocked.Decrement(ref runningRequestCount);
            }
        }

        /// <summary>
        /// Logs the elapsed time and frees the conveyer slot. A stopped request gets no callback;
        /// an empty result gives NO_DATA with null bars; otherwise the bars go out under the
        /// request id.
        /// </summary>
        internal void FinishGettingHistoryHelper(HistoryRequestData state)
        {
            var request = state.Request;
            LogMessage(string.Format(Resources.Str_HistoryManager_DataLoaded, request.Instrument, request.TimeFrame,
                (int)(DateTime.Now - state.Started).TotalMilliseconds), SeverityLevel.Info);

            requestsConveyer.Finish(state);
            if (state.IsStop)
                return;
            // Result is non-null here, because OnPipelineItemDone calls this only when Result is
            // not null.
            if (state.Result.Count == 0)
                state.Callback?.Invoke(state.DatafeedHistory, (int)ErrorCode.NO_DATA, request, null);
            else
                state.Callback?.Invoke(state.DatafeedHistory, state.RequestId, request, state.Result);
        }


        IDatafeedHistory IHistoryManager.GetCurrentHistoryDatafeed(IInstrument instrument)
        {
            // Explicit interface form; always checks the account's instrument filter.
            return GetCurrentHistoryDatafeed(instrument);
        }

        /// <summary>
        /// The connected history datafeed of the datafeed manager with the given id.
        /// </summary>
        private IDatafeedHistory GetHistoryDatafeedFor(Guid datafeedId)
        {
            // The first connected history datafeed whose manager has this id; null if none, or if
            // none has a manager.
            lock (syncRoot)
                return datafeedInstruments.Keys.OfType<IDatafeedHistory>().FirstOrDefault(d => d.DatafeedManager?.Id == datafeedId);
        }

        private Guid GetHistoryDatafeedId(IInstrument instrument)
        {
            // Used as the key function passed to BarRequestCache.
            return GetCurrentDefaultHistoryDatafeedId(instrument);
        }

        /// <summary>
        /// True for the datafeed of the risk/reward tools.
        /// </summary>
        private bool IsRiwa(Guid datafeedId)
        {
            // Compares against the risk/reward datafeed id, which marks requests for the
            // risk/reward tools.
            return datafeedId == RiskReward.DatafeedId;
        }

        /// <summary>
        /// Prefers the connected datafeed of the given id, then the instrument's default. It queues
        /// under a new request id with the cache off, so this always goes through the conveyer.
        /// </summary>
        private void GetHistory(Guid historyDatafeedId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback, bool isMarketTimeOnly)
        {
            var df = GetHistoryDatafeedFor(historyDatafeedId) ?? GetCurrentHistoryDatafeed(request.Instrument);
            QueueHistoryRequest(GenerateRequestId(), df, historyDatafeedId, request, isMarketTimeOnly, callback, 0, false);
        }

        /// <summary>
        /// A preload only refreshes the bar cache.
        /// </summary>
        private void GetHistory(Guid historyDatafeedId, DatafeedHistoryRequest request, bool isMarketTimeOnly, bool isPreload)
        {
            // Errors and empty answers are dropped; only non-null bars reach the cache.
            GetHistory(historyDatafeedId, request, (df, id, r, bars) =>
            {
                if (bars != null)
                    BarRequestCache.Update(GetHistoryDatafeedId, r.Instrument, r.TimeFrame, r.FromDate, bars);
            }, isMarketTimeOnly);
        }

        /// <summary>
        /// Asks the datafeed for the next missing part and stores its bars; when no part is left,
        /// the request is answered from the database.
        /// </summary>
        private void RequestNextPart(HistoryRequestData requestData)
        {
            // Once no parts are left, the pipeline item is completed and the conveyer is pumped
            // for waiting requests.
            if (requestData.DatafeedRequestParts.Count == 0)
            {
                pipeline.CompleteItem(requestData.PipelineItemId);
                OnHistoryFinished(requestData.DatafeedHistory, EventArgs.Empty);
                return;
            }

            // Parts are fetched one at a time, in queue order; the next one is asked for only
            // after the previous one is saved, through the recursive call in the callback.
            var part = requestData.DatafeedRequestParts.Dequeue();
            requestData.DatafeedHistory.AsyncGetHistory(requestData.RequestId, part, (df, id, request, bars) =>
            {
                try
                {
                    // A stop cancels the item, and OnPipelineItemDone finishes the request without
                    // a callback.
                    if (requestData.IsStop)
                    {
                        pipeline.CancelItem(requestData.PipelineItemId);
                        return;
                    }
                    // Example: null bars with id -5, where -5 is not NO_DATA, cancel the item with
                    // that code. NO_DATA, or null bars with a non-negative id, save an empty set
                    // for the part and continue.
                    if (bars == null && id < 0 && id != (int)ErrorCode.NO_DATA)
                    {
                        requestData.ErrorCode = id;
                        pipeline.CancelItem(requestData.PipelineItemId);
                        return;
                    }
                    // Bars are saved under the request's history datafeed id for the range of this
                    // part.
                    historyStore.SaveBars(requestData.DatafeedHistoryId, part, bars ?? Enumerable.Empty<Bar>());
                    RequestNextPart(requestData);
                }
                catch (Exception ex)
                {
                    LogException(ex, "History request " + requestData.RequestId);
                    // Any failure while saving or continuing becomes DATAFEED_ERROR and cancels
                    // the item.
                    requestData.ErrorCode = (int)ErrorCode.DATAFEED_ERROR;
                    pipeline.CancelItem(requestData.PipelineItemId);
                }
            });
        }

        /// <summary>
        /// A request leaves the pipeline completed with its bars, or failed or stopped without them.
        /// </summary>
        private void OnPipelineItemDone(IPipelineItem item)
        {
            // An error code wins. Without an error, a null Result means the item was stopped and
            // the request is only finished; otherwise the bars are delivered.
            var requestData = ((PipelineItem<HistoryRequestData>)item).UserData;
            if (requestData.ErrorCode != 0)
                CompleteRequestWithError(requestData, requestData.ErrorCode);
            else if (requestData.Result == null)
                requestsConveyer.Finish(requestData);
            else
                FinishGettingHistoryHelper(requestData);
        }

        /// <summary>
        /// The bars of the request's time frame, built from the stored bars of the datafeed's.
        /// </summary>
        internal static BarStore BuildBars(DatafeedHistoryRequest request, IEnumerable<Bar> bars)
        {
            // Bars are fed to the builder in time order, whatever order the store returned them
            // in.
            var builder = CreateBarBuilder(request.Instrument, request.TimeFrame);
            foreach (var bar in bars.OrderBy(b => b.Timestamp))
                builder.Add(bar);
            // The cast throws InvalidCastException if the builder's store is not a BarStore.
            return (BarStore)builder.BarStore;
        }

        /// <summary>
        /// The builder of the time frame's bars: its bar type's, or that of its tick, volume, range
        /// or reversal periodicity, or the time-based one.
        /// </summary>
        internal static IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame timeFrame)
        {
            // Regular time frames carry no parameters of their own (see the time frame factory's keys).
            if (!timeFrame.Parameters.GetType().IsNested && !(timeFrame.Parameters is RegularTimeFrameParameters))
                return timeFrame.BarTypeDescriptor.CreateBarBuilder(instrument, timeFrame);
            // The root time frame's periodicity decides the builder for regular parameters.
            switch (timeFrame.RootTimeFrame.Periodicity)
            {
                case DatafeedHistoryPeriodicity.Tick:
                    // Example: a 100-tick time frame uses TickBarBuilder; a 1-tick frame is built
                    // by the time-based builder.
                    return timeFrame.Value > 1 ? new TickBarBuilder(instrument, timeFrame) : (IBarBuilder)new TimeBasedBarBuilder(instrument, timeFrame);
                case DatafeedHistoryPeriodicity.Volume:
                    return new VolumeBarBuilder(instrument, timeFrame);
                case DatafeedHistoryPeriodicity.Range:
                    return new RangeBarBuilder(instrument, timeFrame);
                case DatafeedHistoryPeriodicity.Reversal:
                    return new ReversalBarBuilder(instrument, timeFrame);
                default:
                    // Any other periodicity, such as minute or day, is built by time.
                    return new TimeBasedBarBuilder(instrument, timeFrame);
            }
        }

        /// <summary>
        /// Without a core log the message is dropped. Debug goes to the debug channel; Error and
        /// Warning map to the matching InfoLogLevel, and any other level is logged as Info.
        /// </summary>
        private void LogMessage(string message, SeverityLevel severity)
        {
            var log = Core?.Log;
            if (log == null)
                return;
            if (severity == SeverityLevel.Debug)
                log.Debug(message);
            else
                log.Info(severity == SeverityLevel.Error ? InfoLogLevel.Error : severity == SeverityLevel.Warning ? InfoLogLevel.Warning : InfoLogLevel.Info, Name, message);
        }

        #endregion Helper Methods

        #region Logging

        public void LogException(Exception ex, string message = "")
        {
            // Safe to call before Load or after the core is gone; nothing is logged then.
            Core?.Log?.InfoException(Name, message, ex);
        }

        /// <summary>
        /// Arguments are passed on with the message for the log to format.
        /// </summary>
        public void LogWarning(string message, params object[] args)
        {
            Core?.Log?.Info(InfoLogLevel.Warning, Name, message, args);
        }

        #endregion Logging

        #region Additional Helper Methods

        private void LoadSettings()
        {
            // The history databases go where the settings keep the history cache.
            var historyDir = Core.Settings?.ApplicationHistoryCacheDir;
            // An empty or missing setting leaves ATHelper's current history directory unchanged.
            if (!string.IsNullOrEmpty(historyDir))
                ATHelper.Instance.HistoryDirectory = historyDir;
        }

        private void InitializeDatafeeds()
        {
            // Without a realtime manager no datafeed ever connects, so every request is answered
            // with NO_DATAFEED or NOT_SUPPORTED.
            var realtimeManager = Core.RealtimeManager;
            if (realtimeManager == null)
                return;

            // Subscribes before replaying the datafeeds that are already connected.
            realtimeManager.DatafeedConnected += OnDatafeedConnected;
            realtimeManager.DatafeedDisconnected += OnDatafeedDisconnected;
            // Already-connected datafeeds are replayed with no instruments. Their symbol sets
            // start empty, so FindHistoryDatafeed ranks them only by IsKnownInstrument4Datafeed.
            foreach (var datafeed in realtimeManager.ConnectedConnections ?? Enumerable.Empty<IDatafeed>())
                OnDatafeedConnected(realtimeManager, new DatafeedConnectedEventArgs(datafeed, Enumerable.Empty<IInstrument>()));
        }

        /// <summary>
        /// Ignores datafeeds without history. A reconnect replaces the datafeed's symbol set; it
        /// does not merge into it.
        /// </summary>
        private void OnDatafeedConnected(object sender, DatafeedConnectedEventArgs e)
        {
            if (!(e.Datafeed is IDatafeedHistory))
                return;

            lock (syncRoot)
                datafeedInstruments[e.Datafeed] = new HashSet<string>((e.Instruments ?? Enumerable.Empty<IInstrument>()).Select(i => i.Symbol));
            // Called after the lock is released, and takes the lock again itself; this also clears
            // the instrument memo.
            UpdateAccountConnections();
            // Pumped so requests waiting for a datafeed can start.
            requestsConveyer.Pump();
        }

        /// <summary>
        /// Unknown datafeeds are ignored. For a known one, each of its conveyer requests is flagged
        /// and finished with NO_DATAFEED.
        /// </summary>
        private void OnDatafeedDisconnected(object sender, DatafeedDisconnectedEventArgs e)
        {
            lock (syncRoot)
            {
                if (!datafeedInstruments.Remove(e.Datafeed))
                    return;
            }
            UpdateAccountConnections();

            // Its requests can't be answered any more.
            foreach (var requestData in requestsConveyer.GetAll().Where(r => r.DatafeedHistory == e.Datafeed))
            {
                requestData.IsCancellationRequested = true;
                CompleteRequestWithError(requestData, (int)ErrorCode.NO_DATAFEED);
            }
        }

        /// <summary>
        /// Detaches the events first, so no connect can refill the maps after they are cleared. The
        /// refresh after clearing leaves accountConnections empty.
        /// </summary>
        private void ReleaseDatafeeds()
        {
            var realtimeManager = Core?.RealtimeManager;
            if (realtimeManager != null)
            {
                realtimeManager.DatafeedConnected -= OnDatafeedConnected;
                realtimeManager.DatafeedDisconnected -= OnDatafeedDisconnected;
            }
            lock (syncRoot)
            {
                datafeedInstruments.Clear();
                instrumentDatafeeds.Clear();
            }
            UpdateAccountConnections();
        }

        internal void LogNotSupportedRequest(HistoryRequestData data)
        {
            // The instrument is passed as the argument of the resource's format string.
            LogWarning(Resources.Str_HistoryManager_BarsHistoryRequestNotSupportedByDatafeed, data.Request.Instrument);
        }

        #endregion
    }
}
