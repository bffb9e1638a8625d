  /*
   * Connects to a Bloomberg API session and serves history bars and level-1 quotes from it.
   * Connect builds a session from the host and port kept by Initialize, opens the reference and
   * market data services, then sends again every stored subscription. Each history request and
   * each subscription gets a fresh correlation id, and its entry is kept in dictionaries keyed by
   * that id under one lock. OnSessionEvent, called by the session, finds the entry by the
   * message's id to add bars, finish a request or raise a quote. A terminated session while
   * Connected sets ConnectionLost and raises ReconnectRequested.
   */
  using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using ValbeZa.Bloomberg.Helper;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Plugins.Datafeeds;
using ValbeZa.Plugins.Tasks;
using Bloomberglp.Blpapi;
using BloombergConnectionSettings;
using BloombergFieldNames;

namespace ValbeZa.Bloomberg
{
    public class BloombergDatafeed : DatafeedBase, IDatafeedLevel1, IDatafeed, IPluginResource, IDatafeedConnection, IDatafeedHistory, IDatafeedTicks, IDatafeedAskBidHistory, IDatafeedOptionInstruments, ValbeZa.Plugins.Datafeeds.IDatafeedBrands, IDatafeedHistoryValidator
    {
        /// <summary>
        /// Used for history requests; both services are opened on each Connect by
        /// InitializeService.
        /// </summary>
        private const string ReferenceDataService = "//blp/refdata";
        /// <summary>
        /// Used by the quote subscriptions; opened together with the reference data service.
        /// </summary>
        private const string MarketDataService = "//blp/mktdata";
        /// <summary>
        /// Guards the three dictionaries, which OnSessionEvent can read while callers add or remove
        /// entries.
        /// </summary>
        private readonly object _sync = new object();
        /// <summary>
        /// Pending history requests by correlation id; several ids may carry the same RequestId,
        /// and CleanUpHistoryRequest removes all of them.
        /// </summary>
        private readonly Dictionary<long, HistoryRequest> _history = new Dictionary<long, HistoryRequest>();
        /// <summary>
        /// Kept across Disconnect so that the next Connect can send every subscription again.
        /// </summary>
        private readonly Dictionary<long, Subscription> _subscriptions = new Dictionary<long, Subscription>();
        /// <summary>
        /// Same keys as _subscriptions; gives OnSessionEvent the instrument for an incoming quote.
        /// </summary>
        private readonly Dictionary<long, Instrument> _subscribed = new Dictionary<long, Instrument>();
        private BloombergConnectParams _params;
        private Session _session;
        /// <summary>
        /// History and subscriptions draw from this one counter, so an id never appears in both
        /// maps; the first id handed out is 1.
        /// </summary>
        private long _nextCorrelationId;

        public BloombergDatafeed(BloombergDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
        }

        /// <summary>
        /// Bars gather here over partial responses until the final RESPONSE hands them to Callback.
        /// </summary>
        private sealed class HistoryRequest
        {
            public int RequestId;
            public DatafeedHistoryRequest Request;
            public BarStore Bars;
            public DatafeedHistoryBarsCallback Callback;
        }

        /// <summary>
        /// Keeps the parameters; the server's host and port are read from them at each connect.
        /// </summary>
        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            // A null argument becomes a default instance, so _params is set after any Initialize;
            // Connect needs Initialize to have run first.
            ConnectParameters = connectParams ?? new DatafeedConnectParameters();
            _params = new BloombergConnectParams(ConnectParameters);
        }

        private void SetConnectionStatus(DatafeedConnectionStatus status)
        {
            ConnectionStatus = status;
            // The status is stored before the event fires, so handlers read the new value.
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The security of an instrument: its symbol and its yellow key.</summary>
        private static string GetSecurity(IInstrument instrument)
        {
            // Example: Symbol "EURUSD" of type Currency gives "EURUSD Curncy"; every type not
            // listed falls to " US Equity".
            switch (instrument.InstrumentType)
            {
                case InstrumentType.Index: return instrument.Symbol + " Index";
                case InstrumentType.Currency: return instrument.Symbol + " Curncy";
                case InstrumentType.Future: return instrument.Symbol + " Comdty";
                default: return instrument.Symbol + " US Equity";
            }
        }

        private long NewCorrelationId()
        {
            return Interlocked.Increment(ref _nextCorrelationId);
        }

        /// <summary>
        /// Gets the current status of the data feed connection
        /// </summary>
        /// <returns>Returns the connection status <see cref="DatafeedConnectionStatus"/>. </returns>
        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; } = DatafeedConnectionStatus.Disconnected;

        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;

        public override event EventHandler<EventArgs> ConnectionStatusChanged;

        public override event EventHandler<EventArgs> ReconnectRequested;

        /// <summary>
        /// Connects to the datafeed
        /// </summary>
        /// <param name="cancellationToken">The cancel token.</param>
        /// <param name="isManualConnection">Event was launched from manual action</param>
        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            // Connecting is reported before the session exists, so listeners see it even if Start
            // fails.
            SetConnectionStatus(DatafeedConnectionStatus.Connecting);
            // Each Connect builds a new session; passing OnSessionEvent as the handler makes the
            // session deliver its events to it.
            _session = new Session(new SessionOptions { ServerHost = _params.ServerHost, ServerPort = _params.ServerPort }, OnSessionEvent);
            try
            {
                // Start returns false when no session could be made; the exception is thrown here
                // so the catch below stops the session and reports Disconnected before rethrowing.
                if (!_session.Start())
                    throw new InvalidOperationException(string.Format("Bloomberg: no API session at {0}:{1}", _params.ServerHost, _params.ServerPort));
                InitializeService();
            }
            catch (Exception)
            {
                _session.Stop();
                SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
                throw;
            }
            // Subscriptions made while disconnected were only stored; they are sent here, copied
            // to a list under the lock.
            SetConnectionStatus(DatafeedConnectionStatus.Connected);
            lock (_sync)
                if (_subscriptions.Count > 0)
                    _session.Subscribe(_subscriptions.Values.ToList());
        }

        /// <summary>
        /// Disconnects from the datafeed
        /// </summary>
        /// <param name="isManualDisconnect">Event was launched from manual action</param>
        public override void Disconnect(bool isManualDisconnect)
        {
            // Set before Stop so that the SessionTerminated status that follows is not taken as a
            // lost connection, which needs Connected.
            SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
            _session?.Stop();
            // Pending history requests are dropped and their callbacks never run; subscriptions
            // stay for the next Connect.
            lock (_sync)
                _history.Clear();
        }

        /// <summary>
        /// Intraday bars come in whole minutes: a frame of seconds is asked as one minute.
        /// </summary>
        public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
        {
            // Only a root periodicity of seconds is changed; a 30-second frame becomes a 1-minute
            // frame over the same dates.
            if (request.TimeFrame.RootTimeFrame.Periodicity != DatafeedHistoryPeriodicity.Second)
                return request;
            return new DatafeedHistoryRequest(request.Instrument, new TimeFrame(DatafeedHistoryPeriodicity.Minute, 1), request.FromDate, request.ToDate);
        }

        /// <summary>
        /// Asks the reference data service for the bars: an IntradayBarRequest of trades for
        /// intraday frames, a HistoricalDataRequest (daily, weekly or monthly) otherwise; the
        /// answers come to OnSessionEvent under the request's correlation id.
        /// </summary>
        public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            // The entry is stored before SendRequest so that a response can't arrive before it can
            // be found.
            var correlationId = NewCorrelationId();
            lock (_sync)
                _history[correlationId] = new HistoryRequest { RequestId = requestId, Request = request, Bars = new BarStore(request.Instrument, request.TimeFrame), Callback = callback };
            // Needs a started session, which exists only after Connect.
            var service = _session.GetService(ReferenceDataService);
            Request bbgRequest;
            if (request.TimeFrame.IsIntraDay)
            {
                bbgRequest = service.CreateRequest("IntradayBarRequest");
                bbgRequest.Set("security", GetSecurity(request.Instrument));
                bbgRequest.Set("eventType", "TRADE");
                // The interval is in whole minutes: a 5-minute frame gives 300 / 60 = 5, and the
                // cast truncates, so 90 seconds gives 1.
                bbgRequest.Set("interval", (int)(request.TimeFrame.GetSeconds() / 60));
                // Date drops the time of day, so the range starts at midnight of FromDate.
                bbgRequest.Set("startDateTime", request.FromDate.Date.ToString("yyyy-MM-ddTHH:mm:ss"));
                // Ends at midnight after ToDate, so the whole last day is included.
                bbgRequest.Set("endDateTime", request.ToDate.Date.AddDays(1).ToString("yyyy-MM-ddTHH:mm:ss"));
            }
            else
            {
                bbgRequest = service.CreateRequest("HistoricalDataRequest");
                bbgRequest.Append("securities", GetSecurity(request.Instrument));
                foreach (var field in new[] { "PX_OPEN", "PX_HIGH", "PX_LOW", "PX_LAST", "VOLUME" })
                    bbgRequest.Append("fields", field);
                // Daily-style requests take dates only; any time of day is ignored.
                bbgRequest.Set("startDate", request.FromDate.ToString("yyyyMMdd"));
                bbgRequest.Set("endDate", request.ToDate.ToString("yyyyMMdd"));
                var periodicity = request.TimeFrame.RootTimeFrame.Periodicity;
                // Week gives WEEKLY, Month gives MONTHLY, any other periodicity gives DAILY.
                bbgRequest.Set("periodicitySelection", periodicity == DatafeedHistoryPeriodicity.Week ? "WEEKLY" : periodicity == DatafeedHistoryPeriodicity.Month ? "MONTHLY" : "DAILY");
            }
            // The correlation id is how OnSessionEvent matches the answer to its _history entry.
            _session.SendRequest(bbgRequest, new CorrelationID(correlationId));
        }

        /// <summary>
        /// The session's events: history rows and their end, quote updates, subscription failures
        /// and the end of the session.
        /// </summary>
        private void OnSessionEvent(Event eventObject, Session session)
        {
            // One event can carry several messages, each handled on its own.
            foreach (var message in eventObject.Messages)
            {
                var element = message.AsElement;
                switch (eventObject.Type)
                {
                    // Partial and final responses share this path; a message whose id has no
                    // pending entry, because it was cleaned up or stopped, is skipped with
                    // continue.
                    case Event.EventType.PARTIAL_RESPONSE:
                    case Event.EventType.RESPONSE:
                        HistoryRequest pending;
                        lock (_sync)
                            if (!_history.TryGetValue(message.CorrelationID.Value, out pending))
                                continue;
                        // A security error is logged and adds no bar; a "date" element matches the
                        // daily fields asked for above, a "time" element the intraday fields.
                        if (element.HasElement("securityError"))
                            LogWarning("Bloomberg: {0}", element.GetElementAsString("securityError"));
                        else if (element.HasElement("date"))
                            pending.Bars.Add(new Bar(element.GetElementAsDatetime("date"), element.GetElementAsFloat64("PX_OPEN"), element.GetElementAsFloat64("PX_HIGH"),
                                element.GetElementAsFloat64("PX_LOW"), element.GetElementAsFloat64("PX_LAST"), element.GetElementAsInt64("VOLUME")));
                        else if (element.HasElement("time"))
                            pending.Bars.Add(new Bar(element.GetElementAsDatetime("time"), element.GetElementAsFloat64("open"), element.GetElementAsFloat64("high"),
                                element.GetElementAsFloat64("low"), element.GetElementAsFloat64("close"), element.GetElementAsInt64("volume")));
                        // Only the final response completes the request; the entries are removed
                        // before the callback, so a later message with the same id is skipped.
                        if (eventObject.Type == Event.EventType.RESPONSE)
                        {
                            CleanUpHistoryRequest(pending.RequestId);
                            pending.Callback(this, pending.RequestId, pending.Request, pending.Bars);
                        }
                        break;
                    case Event.EventType.SUBSCRIPTION_DATA:
                        Instrument instrument;
                        lock (_sync)
                            if (!_subscribed.TryGetValue(message.CorrelationID.Value, out instrument))
                                continue;
                        // The quote starts zeroed and stamped with the local time;
                        // ApplyLevel1Quote then fills it from the message's fields.
                        var quote = new PersistentLevel1Quote(instrument, 0, 0, 0, 0, 0, 0, DateTime.Now);
                        QuoteFieldNames.ApplyLevel1Quote(element, quote);
                        HandleQuote(quote);
                        break;
                    case Event.EventType.SUBSCRIPTION_STATUS:
                        // A failed subscription is only logged; it stays in the dictionaries.
                        if (element.HasElement("reason"))
                            LogWarning("Bloomberg: {0}", element.GetElementAsString("reason"));
                        break;
                    case Event.EventType.SESSION_STATUS:
                        // Only a termination while Connected counts as lost; after Disconnect the
                        // status is already Disconnected, so no reconnect is asked.
                        if (message.MessageType.ToString() == "SessionTerminated" && ConnectionStatus == DatafeedConnectionStatus.Connected)
                        {
                            SetConnectionStatus(DatafeedConnectionStatus.ConnectionLost);
                            ReconnectRequested?.Invoke(this, EventArgs.Empty);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Stops the request for historical data.
        /// Use this method as a cleanup when the request's ResultCallback is called with ready = false
        /// </summary>
        /// <param name="requestId">Request ID</param>
        public void StopAsyncGet(int requestId)
        {
            // Removes every entry with this RequestId, so later responses for it are skipped and
            // its callback never runs.
            CleanUpHistoryRequest(requestId);
        }

        private void CleanUpHistoryRequest(int requestId)
        {
            lock (_sync)
                foreach (var correlationId in _history.Where(h => h.Value.RequestId == requestId).Select(h => h.Key).ToList())
                    _history.Remove(correlationId);
        }

        public DatafeedLimits GetDatafeedLimits()
        {
            return null;
        }

        public OpenPriceStrategy OpenPriceStrategy => ValbeZa.Plugins.OpenPriceStrategy.NewTick;

        public event EventHandler<Level1QuoteEventArgs> NewQuote;

        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;

        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

        /// <summary>
        /// Subscribes to quote for given instrument
        /// </summary>
        /// <param name="instrument">Instrument to subscribe to</param>
        public void Subscribe(Instrument instrument)
        {
            // The subscription asks for the level-1 field names under a new correlation id that
            // ties its quotes back to the instrument.
            var correlationId = NewCorrelationId();
            var subscription = new Subscription(GetSecurity(instrument), QuoteFieldNames.Level1FieldNames, new CorrelationID(correlationId));
            lock (_sync)
            {
                // Stored even when disconnected; Connect sends it later.
                _subscriptions[correlationId] = subscription;
                _subscribed[correlationId] = instrument;
            }
            if (ConnectionStatus == DatafeedConnectionStatus.Connected)
                _session.Subscribe(new List<Subscription> { subscription });
        }

        public SubscribeType UnSubscribe(Instrument instrument)
        {
            List<Subscription> stopped;
            lock (_sync)
            {
                // Subscribing one instrument twice gives two ids; all entries matching it with ==
                // are removed together.
                var ids = _subscribed.Where(s => s.Value == instrument).Select(s => s.Key).ToList();
                stopped = ids.Select(id => _subscriptions[id]).ToList();
                foreach (var id in ids)
                {
                    _subscribed.Remove(id);
                    _subscriptions.Remove(id);
                }
            }
            // Unsubscribe is only sent to a connected session and only when something matched;
            // Level1 is returned either way.
            if (ConnectionStatus == DatafeedConnectionStatus.Connected && stopped.Count > 0)
                _session.Unsubscribe(stopped);
            return SubscribeType.Level1;
        }

        /// <summary>
        /// Internal entry point for quotes coming from the subscription side.
        /// </summary>
        internal void HandleQuote(Level1Quote q)
        {
            // A quote of another Level1Quote type is passed through a new PersistentLevel1Quote
            // before the event is raised.
            NewQuote?.Invoke(this, new Level1QuoteEventArgs(q as PersistentLevel1Quote ?? new PersistentLevel1Quote(q)));
        }

        public void AsyncGetTicks(int requestId,
            IInstrument instrument,
            DateTime fromDateTime,
            DateTime toDateTime,
            DatafeedHistoryTicksCallback callback)
        {
        }

        public void StopAsyncGetTicks(int requestId)
        {
        }

        public bool RequestOptionsForSingleFutureExpirationInTime => false;

        public Task<AvailableOptionsParameters> GetAvailableOptionsParametersAsync(IInstrument masterInstrument, CancellationToken ct)
        {
            return null;
        }

        public void SubscribeOptionsUpdates(IInstrument option)
        {
        }

        public SubscribeType UnSubscribeOptions(IInstrument option)
        {
            return default(SubscribeType);
        }

        public event EventHandler<OptionUpdateArgs> NewOptionsUpdate;

        internal void HandleOptionsUpdate(OptionUpdate q)
        {
        }

        public Task<AskBidHistoryData> AsyncGetAskBidHistory(int requestId, DatafeedHistoryRequest request)
        {
            return null;
        }

        public void StopGetAskBidHistory(int requestId)
        {
        }

        public IEnumerable<ConnectionBrandDescription> Brands => null;

        public bool CheckPermissionForReadingHistory(object tag)
        {
            return true;
        }

        /// <summary>Opens the reference data and market data services; throws when one can't be opened.</summary>
        private void InitializeService()
        {
            // The first service that fails to open throws; Connect catches it, stops the session
            // and reports Disconnected.
            foreach (var service in new[] { ReferenceDataService, MarketDataService })
                if (!_session.OpenService(service))
                    throw new InvalidOperationException("Bloomberg: the service " + service + " could not be opened");
        }

        /// <summary>
        /// Hides the base method with new so that helpers in this assembly can log through the
        /// datafeed.
        /// </summary>
        internal new void LogInfo(string message, params object[] data)
        {
            base.LogInfo(message, data);
        }

        internal void LogWarning(string message, object data)
        {
            base.LogWarning(message, data);
        }

        /// <summary>
        /// Debug and trace messages both go to DatafeedManager.Trace.
        /// </summary>
        internal void LogDebug(string message, params object[] data)
        {
            DatafeedManager.Trace(message, data);
        }

        internal void LogTrace(string message, object data)
        {
            DatafeedManager.Trace(message, data);
        }

        internal void LogError(string message, Exception ex)
        {
            // Only the exception's message is logged, not its stack trace.
            base.LogError("{0}: {1}", message, ex.Message);
        }

        private sealed class SubscriptionHandler
        {
            internal void RunPendingCallbacks()
            {
            }
        }
    }
}
