/*
 * Adapts a market-data service to the host's datafeed interfaces for quotes, depth, time and
 * sales, bar and tick history, and tick size. Subscribe calls go straight to three subscription
 * sets. History and tick requests are only queued by the public methods. A worker loop in
 * ProcessThreadFunc drains the queues through ProcessRequests and processes the subscription sets
 * while the session is connected. CurrentOperationId supplies the ConstID that pairs each request
 * with its response, and _syncRoot guards the queues between the worker and the Stop methods.
 * Disconnect joins the threads before it stops the subscriptions and cancels the queued history
 * requests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;

using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using MdsApiHelper;

namespace ValbeZa.MDSAPIWrapper
{
    public sealed partial class TeleTrader : DatafeedBase, IDatafeedLevel1, IDatafeed, IPluginResource, IDatafeedConnection, IDatafeedLevel2, IDatafeedTimeSales, IDatafeedHistory, IDatafeedTicks, IDatafeedTime, IDatafeedTickSizeProvider
    {
        #region Constants

        private static readonly MdsApi.DateTimeStruct EmptyDateTimeStruct = new MdsApi.DateTimeStruct(1, 1, 1, 0, 0, 0);
        #endregion

        #region Private fields

        /// <summary>
        /// Four host names. The readonly array reference cannot be replaced, but its elements can
        /// still be reassigned.
        /// </summary>
        private static readonly string[] TtWebHosts = { "mds0.ttweb.net", "mds1.ttweb.net", "mds2.ttweb.net", "mds3.ttweb.net" };
        
        #endregion

        #region Public properties

        public string Id { get; set; }

        /// <summary>
        /// Built with nameof, so renaming the class also changes the name this datafeed reports.
        /// </summary>
        public string Name { get { return nameof(TeleTrader); } }

        /// <summary>
        /// Set to Connected or Disconnected by OnStatusChanged as the session reports its state.
        /// </summary>
        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }

        #endregion

        #region Connection events

        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;
        public override event EventHandler<EventArgs> ConnectionStatusChanged;
        public override event EventHandler<EventArgs> ReconnectRequested;

        #endregion

        #region Private properties

        /// <summary>
        /// HasHistoryLimit is the negation of this value, so history is limited whenever the
        /// application context is not RealTime.
        /// </summary>
        private bool IsRealTime
        {
            get { return MdsDataComponent.ApplicationContext == MdsApi.ApplicationContext.RealTime; }
        }

        #endregion

        #region Private methods

        private static MdsApi.MessageType GetMessageType(MdsApi.IMessage obj)
        {
            return (MdsApi.MessageType)obj.Type;
        }

        /// <summary>
        /// Reads the ObjectType rule from a raw message. The SafeMessage overload below does the
        /// same for the wrapped response that GetTickSize inspects.
        /// </summary>
        private static int GetObjectType(MdsApi.IMessage obj)
        {
            return obj.GetSInt32Rule(MdsApi.RuleID.ObjectType);
        }

        private static int GetObjectType(SafeMessage obj)
        {
            return obj.GetSInt32Rule(MdsApi.RuleID.ObjectType);
        }

        private static string GetFeatureList(MdsApi.IMessage obj)
        {
            return obj.GetStringRule(MdsApi.RuleID.FeatureList);
        }

        private static int GetOperationID(MdsApi.IMessage obj)
        {
            return obj.GetSInt32Rule(MdsApi.RuleID.OperationID);
        }

        private static MdsApi.ErrorCode GetErrorCode(MdsApi.IMessage obj)
        {
            return (MdsApi.ErrorCode)obj.GetErrorRule().Code;
        }

        /// <summary>
        /// Logs the error description, then every entry of the ErrorParameters item list. Indexes
        /// run from 1 up to Count inclusive. If the rule is missing or is not an ItemListRule, the
        /// as-cast yields null and only the description is logged.
        /// </summary>
        private static void ExtractErrorData(MdsApi.IMessage response) 
        {
            var errorMessageRule = response.GetErrorRule();
            var errorMessageText = errorMessageRule.Description;
            Logger.Instance.Error("Teletrader failed to register symbol ErrorCode" + ": " + errorMessageText);
            MdsApi.ItemListRule errorRule = response.GetRule(MdsApi.RuleID.ErrorParameters) as MdsApi.ItemListRule;
            if (errorRule != null)
                for (int index = 1; index <= errorRule.Count; ++index)
                    Logger.Instance.Error("[" + index + "]:" + errorRule.GetStringValue(index));
        }

        /// <summary>
        /// Connecting triggers CheckHostChanges. Connected sets the status, and any exception goes
        /// to TraceUtility with the current stack trace. Every other status is treated as a drop,
        /// but only when _isConnected is true; null counts as false there, so an uninitialised flag
        /// causes no teardown.
        /// </summary>
        private void OnStatusChanged(MdsApi.OperationStatus opStatus)
        {
            switch (opStatus)
            {
                case MdsApi.OperationStatus.Connecting:
                    CheckHostChanges();
                    break;
                case MdsApi.OperationStatus.Connected:
                    try
                    {
                        ConnectionStatus = DatafeedConnectionStatus.Connected;
                    }
                    catch (Exception ex)
                    {
                        MdsApiHelper.TraceUtility.HandleException(new System.Diagnostics.StackTrace(), ex);
                    }

                    break;

                default:
                    if (_isConnected ?? false)
                    {
                        UnInitialize();
                        ConnectionStatus = DatafeedConnectionStatus.Disconnected;
                    }

                    break;
            }
        }

        /// <summary>
        /// Interlocked.Increment gives each concurrent caller a distinct id and returns the new
        /// value: if CurrentOperationId is 5, the call stores and returns 6.
        /// </summary>
        private int GetNextOperationId()
        {
            return System.Threading.Interlocked.Increment(ref CurrentOperationId);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Disconnect(false) stops the worker threads and client operations without starting
        /// Disconnect2, so the session itself stays up. The counter then resets to 1, which makes
        /// the first GetNextOperationId return 2.
        /// </summary>
        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            Disconnect(false);

            InstanceId = connectParams.GetAsString(nameof(InstanceId));

            Logger.Instance.Info("initialize 'teletrader' Datafeed");

            CurrentOperationId = 1;
        }

        /// <summary>
        /// Records whether the user started this connection, then hands off to ConnectSession to
        /// open the session.
        /// </summary>
        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            Logger.Instance.Info("connect 'teletrader' Datafeed");

            _isManualConnection = isManualConnection;
            ConnectSession();
        }

        /// <summary>
        /// The order matters. Threads are joined first, so nothing in ProcessThreadFunc is still
        /// running when the flags are cleared and the subscription sets are stopped.
        /// </summary>
        public override void Disconnect(bool isManualDisconnect)
        {
            Logger.Instance.Info("disconnect 'teletrader' Datafeed");

            // stop all datafeeds => don't disconnect session and continue to run server tasks, but stop all client operations
            TerminateAndJoinThreads();  // always wait for thread completion to avoid an exit crash
            _isProcessThreadRunning = false;
            _isConnected = false; // make sure all threads are terminated before we disconnect the session
            UnSubscribeAccountInfo();

            _datafeedSubscriptionL2.StopAllOperations();
            _datafeedSubscriptionTimeSales.StopAllOperations();
            _datafeedSubscriptionLevel1.StopAllOperations();

            // Each queued history request is flagged as cancelled before the queue is cleared, so
            // any other code still holding one of these objects can see that it was abandoned.
            foreach (var request in _requestHistoryQueue)
                request.RequestCancelled = true;

            _requestHistoryQueue.Clear();

            // For a manual disconnect, Disconnect2 runs on a new thread, so the caller is not
            // blocked while that work completes.
            if (isManualDisconnect)
                new System.Threading.Thread(Disconnect2).Start();
        }

        /// <summary>
        /// Invalid instruments and instruments from another datafeed get 0.01 with isStable true.
        /// Otherwise a SymbolInformation request is sent synchronously. A missing request or an
        /// error response falls back to GetDefaultTickSize, which supplies its own isStable value.
        /// A positive MinimumPriceIncrement is returned as is: for example, 0.25 gives 0.25, while
        /// 0 or any other object type gives 0.01. The using block disposes the response on every
        /// path.
        /// </summary>
        public double GetTickSize(IInstrument instrument, out bool isStable)
        {
            isStable = true;

            if (instrument == null || !instrument.IsValid || !DatafeedsHelper.IsTeleTrader(instrument.GetDatafeed()))
                return 0.01;

            int operationId = GetNextOperationId();

            MdsApi.IMessage requestMessage = ProcessRequest4TickType(instrument, out operationId);
            if (requestMessage == null)
                return GetDefaultTickSize(instrument, out isStable);

            using (MdsApiHelper.SafeMessage responseMessage = _dataComponent.SendSyncRequest(requestMessage))
            {
                if (responseMessage == null || responseMessage.IsInvalid || GetObjectType(responseMessage) == (int)MdsApi.ObjectType.Error)
                    return GetDefaultTickSize(instrument, out isStable);

                if (responseMessage.IsValid && GetObjectType(responseMessage) == (int)MdsApi.ObjectType.SymbolInformation)
                {
                    double tickSize = responseMessage.GetTickTypeRule().GetMinimumPriceIncrement();
                    if (tickSize > 0)
                        return tickSize;
                }
            }

            // if something fails then use the default tickSize of 0.01
            return 0.01;
        }

        #endregion

        #region Public events

        /// <summary>
        /// Each event starts with an empty delegate, so raising it never needs a null check.
        /// </summary>
        public event EventHandler<Level1QuoteEventArgs> NewQuote = delegate { };
        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged = delegate { };
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged = delegate { }; // similar to DayOHLCVChanged but intended only for updating current bar values not existing data
        #endregion

        #region IDatafeedLevel1 implementation

        /// <summary>
        /// Calls the single-instrument overload for each item. An uninitialised feed therefore logs
        /// one warning per instrument.
        /// </summary>
        public void Subscribe(IEnumerable<Instrument> instruments)
        {
            foreach (var instrument in instruments)
                Subscribe(instrument);
        }

        /// <summary>
        /// Before initialisation the request is only logged as a warning. It is not kept for later,
        /// so the caller must subscribe again once the feed is initialised.
        /// </summary>
        public void Subscribe(Instrument instrument)
        {
            if (_isInitialized)
                _datafeedSubscriptionLevel1.Subscribe(instrument, false);
            else
                Logger.Instance.Warn("!InitializationProgress! Datafeed has not been initialized trying to subscribe for {0}", instrument.Symbol);
        }

        /// <summary>
        /// Dropping level 1 also ends the depth and time and sales subscriptions for the same
        /// instrument. Level1 is returned in every case.
        /// </summary>
        public SubscribeType UnSubscribe(Instrument instrument)
        {
            _datafeedSubscriptionLevel1.UnSubscribe(instrument);
            _datafeedSubscriptionL2.UnSubscribe(instrument); // stop l2 as well
            _datafeedSubscriptionTimeSales.UnSubscribe(instrument); // stop Time & Sales as well

            return SubscribeType.Level1;
        }
        #endregion

        #region IDatafeedLevel2 implementation

        /// <summary>
        /// Passes true as the second argument, where the level 1 Subscribe passes false.
        /// </summary>
        public void SubscribeLevel2(Instrument instrument)
        {
            _datafeedSubscriptionL2.Subscribe(instrument, true);
        }

        /// <summary>
        /// Stops only the depth subscription, but still reports Level1 as the resulting type.
        /// </summary>
        public SubscribeType UnsubscribeLevel2(Instrument instrument)
        {
            _datafeedSubscriptionL2.UnSubscribe(instrument);

            return SubscribeType.Level1;
        }
        public event EventHandler<DatafeedLevel2UpdateEventArgs> NewLevel2Update = delegate { };
        #endregion

        #region IDatafeedTimeSales implementation

        public void SubscribeTimeSales(Instrument instrument)
        {
            _datafeedSubscriptionTimeSales.Subscribe(instrument, true);
        }

        /// <summary>
        /// Stops only the time and sales subscription and reports Level1, the same as
        /// UnsubscribeLevel2.
        /// </summary>
        public SubscribeType UnsubscribeTimeSales(Instrument instrument)
        {
            _datafeedSubscriptionTimeSales.UnSubscribe(instrument);

            return SubscribeType.Level1;
        }
        public event EventHandler<DatafeedTimeSalesInfoEventArgs> NewTimeSalesItem = delegate { };
        #endregion

        #region IDatafeedHistory implementation

        /// <summary>
        /// Returns a default limits object, and ConvertToSupportedRequest below passes every
        /// request through unchanged.
        /// </summary>
        public DatafeedLimits GetDatafeedLimits()
        {
            return new DatafeedLimits();
        }

        public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
        {
            return request;
        }

        /// <summary>
        /// Takes the incremented counter as this request's operation id and only queues the
        /// request. ProcessRequests sends it later on the worker thread, and the callback runs from
        /// there.
        /// </summary>
        public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            CurrentOperationId++;
            _requestHistoryQueue.Enqueue(new HistoryBarRequests.HistoryBarsRequest(requestId, CurrentOperationId, request, callback));
        }

        /// <summary>
        /// Removes every queued request with this id while holding _syncRoot. ProcessRequests holds
        /// the same lock, so a removal cannot land in the middle of a pass. An unknown id removes
        /// nothing.
        /// </summary>
        public void StopAsyncGet(int requestId)
        {
            lock (_syncRoot)
                _requestHistoryQueue.RemoveAll(request => request.RequestId == requestId);
        }

        /// <summary>
        /// Only a real-time application context reports no history limit.
        /// </summary>
        public bool HasHistoryLimit { get { return !IsRealTime; } }

        /// <summary>
        /// Tells callers that a bar's open price comes from a new tick.
        /// </summary>
        public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.NewTick;

        #endregion

        #region IDatafeedTicks implementation

        /// <summary>
        /// Uses the same counter-based operation id as AsyncGetHistory. The request waits in the
        /// tick queue until the worker thread sends it.
        /// </summary>
        public void AsyncGetTicks(int requestId, IInstrument instrument, DateTime fromDateTime, DateTime toDateTime, DatafeedHistoryTicksCallback callback)
        {
            CurrentOperationId++;
            _requestTicksHistoryQueue.Enqueue(new HistoryTickRequests.HistoryTicksRequest(requestId, CurrentOperationId, instrument, fromDateTime, toDateTime, callback));
        }

        /// <summary>
        /// Removes every queued tick request with this id while holding _syncRoot, as StopAsyncGet
        /// does for bar requests.
        /// </summary>
        public void StopAsyncGetTicks(int requestId)
        {
            lock (_syncRoot)
                _requestTicksHistoryQueue.RemoveAll(request => request.RequestId == requestId);
        }
        #endregion

        #region IDatafeedTime implementation

        /// <summary>
        /// Returns the local machine clock. The instrument argument does not affect the result.
        /// </summary>
        public DateTime Now(Instrument instrument)
        {
            return (DateTime.Now);
        }
        #endregion

        #region Private methods (MDSAPI)

        /// <summary>
        /// Blocks until the host activates the plugin, unless activation came from settings. While
        /// the thread flag stays set, each pass with a live connection attaches the termination
        /// handler, runs the inner loop until the connection drops, then detaches the handler, so
        /// repeated passes never attach it twice.
        /// </summary>
        private void ProcessThreadFunc()
        {
            // wait till PluginActivationComplete is called by HostApp
            if (!_isActivationFromSettings)
                _delayedActivationEvent.WaitOne();

            if (!(_isConnected ?? false)) //Happens when NOT_LOGGED or NOT_ENTITLED
                TerminateAndJoinThreads();

            // When not connected, the pass is skipped and the flag is checked again immediately,
            // without sleeping.
            while (_isProcessThreadRunning)
            {
                if (!(_isConnected ?? false))
                    continue;

                _datafeedSubscriptionTimeSales.SubscribeTerminated += DatafeedSubscriptionSubscribeTerminated;

                MdsApiHelper.MdsDataComponent.TryLockContinuation(() =>
                    {
                        while (_isConnected ?? false)
                        {
                            ProcessRequests();
                            // The | does not short-circuit: every subscription set is processed in
                            // each pass, whichever of them reports work.
                            bool anySubscriptions = _datafeedSubscriptionLevel1.Process() > 0 |
                                                    _datafeedSubscriptionTimeSales.Process() > 0 |
                                                    _datafeedSubscriptionL2.Process() > 0;
                            // Also counts as work while the time and sales archive recovery is in
                            // progress, even with both queues empty.
                            bool anyRequests = (_requestHistoryQueue.Count > 0 || _requestTicksHistoryQueue.Count > 0 || _datafeedSubscriptionTimeSales.IsArchiveDataRecovering);

                            // An idle pass sleeps EmptyLoopThresholdMsec and increments
                            // _emptyLoopsNumber. A pass with work sets the activation event,
                            // resets the counter and sleeps CommonLoopThresholdMsec instead.
                            int sleepTime = EmptyLoopThresholdMsec;
                            if (anySubscriptions || anyRequests)
                            {
                                _delayedActivationEvent.Set(); // signalize that something is going on and dataprovider is activated
                                _emptyLoopsNumber = 0;
                                sleepTime = CommonLoopThresholdMsec;
                            }
                            else
                            {
                                _emptyLoopsNumber++;
                            }

                            Thread.Sleep(sleepTime);
                        }
                    }, -1);

                _datafeedSubscriptionTimeSales.SubscribeTerminated -= DatafeedSubscriptionSubscribeTerminated;
            }
        }

        /// <summary>
        /// Both queues are walked from the end, so RemoveAt(i) never shifts an entry that has not
        /// been visited yet. A null response drops the request without a callback. Callbacks run
        /// while _syncRoot is held.
        /// </summary>
        private void ProcessRequests()
        {
            lock (_syncRoot)
            {
                // clear requests not assigned to current datafeed interval
                for (int i = _requestHistoryQueue.Count - 1; i >= 0; --i)
                {
                    HistoryBarRequests.HistoryBarsRequest request = _requestHistoryQueue.ElementAt(i);
                    MdsApi.IMessage requestMessage = ProcessRequest4History(request);
                    if (request != null && requestMessage != null)
                    {
                        MdsApiHelper.SafeMessage responseMessage = _dataComponent.SendSyncRequest(requestMessage);

                        if (responseMessage == null)
                        {
                            _requestHistoryQueue.RemoveAt(i); // kill incorrect request
                            continue;
                        }

                        // An invalid response, a response that ProcessResponse rejects, or a
                        // ConstID that differs from the request's keeps the request queued for the
                        // next pass, and only the response is disposed.
                        if (responseMessage.IsInvalid || !ProcessResponse(responseMessage, request, i) ||
                            requestMessage.GetConstIDRule().Value != responseMessage.GetConstIDRule().Value)
                        {
                            responseMessage.Dispose();
                            continue;
                        }

                        request.RequestMessages[0].MessageId = requestMessage.MessageID;

                        // Each accepted response decrements the counter. With Counter 2, the first
                        // response leaves 1 and the request stays queued; the second reaches 0,
                        // which removes the request and passes BarStore to the callback.
                        if (--request.RequestMessages[0].Counter == 0)
                        {
                            _requestHistoryQueue.RemoveAt(i);
                            request.Callback(this, request.RequestId, request.Request, request.BarStore);
                        }
                    }
                }
                // Tick requests follow the same rules as bar requests, and on completion the
                // callback receives request.Data.
                for (int i = _requestTicksHistoryQueue.Count - 1; i >= 0; --i)
                {
                    HistoryTickRequests.HistoryTicksRequest request = _requestTicksHistoryQueue[i];
                    MdsApi.IMessage requestMessage = ProcessRequest4TickHistory(request);
                    if (request != null && requestMessage != null)
                    {
                        MdsApiHelper.SafeMessage responseMessage = _dataComponent.SendSyncRequest(requestMessage);

                        if (responseMessage == null)
                        {
                            _requestTicksHistoryQueue.RemoveAt(i); // kill incorrect request
                            continue;
                        }

                        if (responseMessage.IsInvalid || !ProcessTicksResponse(responseMessage, request, i) ||
                                requestMessage.GetConstIDRule().Value != responseMessage.GetConstIDRule().Value)
                        {
                            responseMessage.Dispose();
                            continue;
                        }

                        request.RequestMessages[0].MessageId = requestMessage.MessageID;

                        if (--request.RequestMessages[0].Counter == 0)
                        {
                            _requestTicksHistoryQueue.RemoveAt(i);
                            request.Callback(this, request.RequestId, request.Data);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The operation id becomes the ConstID that ProcessRequests compares against the response.
        /// Periodicity is sent as its integer value, and the from date is converted to server time.
        /// The object type is ContinuedBar unless the request is for tick periodicity and a
        /// specific continued-bar type is configured.
        /// </summary>
        private MdsApi.IMessage ProcessRequest4History(HistoryBarRequests.HistoryBarsRequest hRequest)
        {
            var requestMessage = new MdsApi.ContinuationRequest();

            var rules = new MdsApi.Rule[]
                            {
                                new MdsApiHelper.ConstIDRule(hRequest.OperationId),
                                new MdsApiHelper.ItemTypeRule(GetDatafeedInstrumentType(hRequest.Request.Instrument)),
                                new MdsApiHelper.SymbolRule(hRequest.Request.Instrument.Symbol),
                                new MdsApiHelper.PeriodTypeRule((int)hRequest.Request.TimeFrame.Periodicity),
                                new MdsApiHelper.PeriodIntervalRule(hRequest.Request.TimeFrame.Value),
                                GetMaximumHistoricalDepth(hRequest.Request),
                                new MdsApiHelper.FromRule(MdsApi.ParameterType.DateTimeStruct, ConvertToServerTime(hRequest.Request.FromDate)),
                            };

            MdsApi.ObjectType iType = MdsApi.ObjectType.ContinuedBar;
            if (hRequest.Request.TimeFrame.Periodicity == DatafeedHistoryPeriodicity.Tick && ContinuedBarObjectInfo.ProcessDatafeedObjectType != MdsApi.ObjectType.Undefined)
                iType = ContinuedBarObjectInfo.ProcessDatafeedObjectType;

            requestMessage.MakeMessage(MdsApi.MessageType.Request, iType, rules);
            requestMessage.Rules.RemoveRule(null);

            return requestMessage;
        }

        /// <summary>
        /// Asks for Trade items from the server-time start date with the Sync attribute set to 1.
        /// The maximum depth is 100 when _bIsRealTime is set and 0 otherwise. The object type falls
        /// back to ContinuedBar when no continued-trade type is configured.
        /// </summary>
        private MdsApi.IMessage ProcessRequest4TickHistory(HistoryTickRequests.HistoryTicksRequest request)
        {
            var requestMessage = new MdsApi.ContinuedStreamRequest();
            var fromDateTime = ConvertToServerTime(request.FromDateTime);
            var rules = new MdsApi.Rule[]
                            {
                                new MdsApiHelper.ConstIDRule(request.OperationId),
                                new MdsApiHelper.ItemTypeRule((MdsApi.DatafeedInstrumentType) MdsApi.DatafeedInstrumentType.Trade),
                                new MdsApiHelper.SymbolRule(request.Instrument.Symbol),
                                new MdsApiHelper.FromRule((MdsApi.ParameterType)MdsApi.ParameterType.DateTimeStruct, fromDateTime),
                                new MdsApiHelper.AttributeRule((MdsApi.ObjectAttribute)MdsApi.ObjectAttribute.Sync, 1),
                                new MdsApiHelper.MaximumHistoricalDepthRule((MdsApi.ParameterType)MdsApi.ParameterType.UInt32, _bIsRealTime ? (uint)100 : (uint)0),
                                new MdsApiHelper.AttributeRule(MdsApi.ObjectAttribute.TimeSign, 100000000),
                            };
            requestMessage.MakeMessage(MdsApi.MessageType.Request, ((ContinuedTradeObjectInfo.ProcessDatafeedObjectType == MdsApi.ObjectType.Undefined) ?
                                                                     MdsApi.ObjectType.ContinuedBar :
                                                                     (MdsApi.ObjectType)ContinuedTradeObjectInfo.ProcessDatafeedObjectType), rules);
            requestMessage.Rules.RemoveRule(null);

            return requestMessage;
        }

        /// <summary>
        /// Turns each terminated time and sales subscription into a RaiseHasRecordsChanged call.
        /// ProcessThreadFunc attaches this handler only while its inner loop runs.
        /// </summary>
        private void DatafeedSubscriptionSubscribeTerminated(object sender, EventArgs e)
        {
            RaiseHasRecordsChanged();
        }

        /// <summary>
        /// Takes a fresh operation id through the out parameter and builds a SymbolInformation
        /// request that carries only that id and the symbol. GetTickSize sends it synchronously.
        /// </summary>
        private MdsApi.IMessage ProcessRequest4TickType(IInstrument instrument, out int operationId)
        {
            operationId = GetNextOperationId();

            var rules = new MdsApi.Rule[]
                            {
                                new MdsApiHelper.ConstIDRule(operationId),
                                new MdsApiHelper.SymbolRule(instrument.Symbol)
                            };

            var requestMessage = new MdsApi.Request();
            requestMessage.MakeMessage(MdsApi.MessageType.Request, MdsApi.ObjectType.SymbolInformation, rules);

            return requestMessage;
        }
        #endregion
    }
}
