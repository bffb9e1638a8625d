/*
 * Polls an HTTP server for bar history and Level 1 quotes on behalf of a derived feed, which
 * supplies the server address, builds each request URI and parses each response body. A history
 * request is stored as a pending tag under its id, optionally delayed, sent through the
 * dispatcher, and answered in a callback that parses, filters and hands back bars only if the tag
 * is still pending. Level 1 requests send the current subscription set, store each parsed quote as
 * the instrument's latest, and raise quote and day-bar events from it. The stored quotes also
 * supply the final bar of daily history.
 */
namespace ValbeZa.HttpBasedDatafeed
{
    #region Using Directives

    using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Collections.Specialized;
	using System.Runtime.CompilerServices;
	using System.Security.Cryptography.X509Certificates;
    using ValbeZa.Helper;
    using ValbeZa.Plugins.Dispatchers;

    using ValbeZa.Plugins;
	using ValbeZa.Plugins.Exceptions;
    using ValbeZa.Plugins.Tasks;

    #endregion

    /// <summary>
    /// Base of the datafeeds that poll an HTTP server: history requests go through the core's
    /// dispatcher for the server's host, Level 1 quotes are asked for the subscribed instruments. The
    /// derived feed builds the requests' addresses and reads the answers.
    /// </summary>
    public abstract class HttpDatafeedBase : DatafeedBase, IDatafeedLevel1, IDatafeedHistory
    {
        /// <summary>
        /// Guards the pending history requests, the subscription set and the last quotes, since
        /// dispatcher callbacks, the timer and callers can reach them on different threads.
        /// </summary>
        private readonly object _sync = new object();
        private readonly Dictionary<int, PendingHistoryRequest> _pendingHistory = new Dictionary<int, PendingHistoryRequest>();
        private readonly HashSet<Instrument> _subscribed = new HashSet<Instrument>();
        /// <summary>
        /// Latest quote per instrument, kept after unsubscribing, and read by GetLastDayOHLCV to
        /// build the current day's bar.
        /// </summary>
        private readonly Dictionary<IInstrument, L1Data> _lastLevel1 = new Dictionary<IInstrument, L1Data>();
        private IHttpRequestDispatcher _dispatcher;
        /// <summary>
        /// Created by Connect only when the interval is positive; with L1RequestInterval returning
        /// 0 here, quotes are requested on Connect and on Subscribe while connected.
        /// </summary>
        private Timer _level1Timer;

        protected HttpDatafeedBase(IDatafeedManager manager, AccountConnection accountConnection, string name)
            : base(manager, accountConnection)
        {
            Name = name;
        }

        /// <summary>The server's address: the requests' paths are relative to it.</summary>
        protected abstract Uri BaseUri { get; }

        protected abstract Uri GetHistoryRequestUri(DatafeedHistoryRequest request);

        protected abstract IList<Bar> ParseHistoryResponse(DatafeedHistoryRequest request, string response);

        protected abstract Uri GetLevel1RequestUri(IList<Instrument> instruments);

        protected abstract IEnumerable<L1Data> ParseLevel1Response(IList<Instrument> instruments, string response);

         public override string Name { get; }

        public string Id { get; set; }

        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;

        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }

        public override event EventHandler<EventArgs> ConnectionStatusChanged;

        public override event EventHandler<EventArgs> ReconnectRequested;

        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            ConnectParameters = connectParams ?? new DatafeedConnectParameters();
            _dispatcher = CreateDispatcher();
        }

        private IHttpRequestDispatcher CreateDispatcher()
        {
            // Uses the core's shared dispatcher for the host of BaseUri when a core and its
            // dispatcher registry exist, otherwise a new HttpRequestDispatcher built with Core,
            // which may then be null.
            return Core?.HttpRequestDispatchers?.GetDispatcher(BaseUri) ?? new HttpRequestDispatcher(Core);
        }

        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            // Initialize normally creates the dispatcher; this covers a Connect without a prior
            // Initialize.
            if (_dispatcher == null)
                _dispatcher = CreateDispatcher();
            // The status is set first so that Subscribe calls arriving from here on trigger an
            // immediate quote request.
            SetConnectionStatus(DatafeedConnectionStatus.Connected);
            if (SupportsLevel1Requests && L1RequestInterval > 0)
                _level1Timer = new Timer(_ => RequestLevel1(), null, L1RequestInterval, L1RequestInterval);
            RequestLevel1();
        }

        public override void Disconnect(bool isManualDisconnect)
        {
            _level1Timer?.Dispose();
            _level1Timer = null;
            // Clearing the pending requests makes IsHistoryRequestValid false for every in-flight
            // history request, so their late responses are dropped without a callback.
            lock (_sync)
                _pendingHistory.Clear();
            SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
        }

        private void SetConnectionStatus(DatafeedConnectionStatus status)
        {
            ConnectionStatus = status;
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<Level1QuoteEventArgs> NewQuote;
        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

        public void Subscribe(IEnumerable<Instrument> instruments)
        {
            lock (_sync)
                foreach (var instrument in instruments)
                    _subscribed.Add(instrument);
            // While disconnected the instruments are only recorded; Connect requests them all.
            if (ConnectionStatus == DatafeedConnectionStatus.Connected)
                RequestLevel1();
        }

        public void Subscribe(Instrument instrument)
        {
            Subscribe(new[] { instrument });
        }

        public SubscribeType UnSubscribe(Instrument instrument)
        {
            lock (_sync)
                _subscribed.Remove(instrument);
            // Always reports Level1 and keeps the instrument's last quote in _lastLevel1.
            return SubscribeType.Level1;
        }


        public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            var tag = new PendingHistoryRequest(requestId, request, callback);
            // A repeated requestId replaces the earlier tag, so only the newest request with that
            // id stays valid.
            lock (_sync)
                _pendingHistory[requestId] = tag;
            RequestHistory(tag);
        }

        public void StopAsyncGet(int requestId)
        {
            // Stopping only forgets the id; a request already sent still completes, but its
            // response is ignored and the callback is not called.
            lock (_sync)
                _pendingHistory.Remove(requestId);
        }

        public bool HasHistoryLimit => false;

        public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.NewTick;

        /// <summary>The request as it is asked of the server.</summary>
        public virtual DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
        {
            return request;
        }

        /// <summary>No limits.</summary>
        public virtual DatafeedLimits GetDatafeedLimits()
        {
            return null;
        }

        private class PendingHistoryRequest
        {
            public readonly int RequestId;
            public readonly DatafeedHistoryRequest Request;
            public readonly DatafeedHistoryBarsCallback Callback;

            public PendingHistoryRequest(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
            {
                RequestId = requestId;
                Request = request;
                Callback = callback;
            }
        }

        private void CustomHandleHistoryRequestException(object state)
        {
            var failed = (Tuple<DatafeedHistoryRequest, Exception>)state;
            HandleHistoryRequestException(failed.Item1, failed.Item2);
        }

        /// <summary>
        /// Synchronized locks this instance for the whole call, so dispatcher callbacks for history
        /// run one at a time; that lock is separate from _sync.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void HandleHistoryRequestDispatched(HttpRequestDispatcher.CallbackArgs requestArgs)
        {
            var tag = (PendingHistoryRequest)requestArgs.Tag;
            // Responses for stopped, answered or disconnected requests are dropped here without
            // calling the callback.
            if (requestArgs.IsCanceled || !IsHistoryRequestValid(tag.RequestId))
                return;

            // Stays empty when the dispatch failed or parsing threw, so the caller still gets a
            // callback, with an empty store; if only AddLastDailyBarIfNeed throws, the parsed bars
            // are kept.
            IList<Bar> bars = new List<Bar>();
            if (!PerformCoreRequestDispatched(requestArgs.Exception))
                CustomHandleHistoryRequestException(Tuple.Create(tag.Request, requestArgs.Exception));
            else
            {
                try
                {
                    bars = ParseHistoryResponse(tag.Request, requestArgs.Response);
                    if (tag.Request.TimeFrame.Periodicity == DatafeedHistoryPeriodicity.Day)
                        AddLastDailyBarIfNeed(tag.Request.Instrument, bars);
                }
                catch (Exception e)
                {
                    CustomHandleHistoryRequestException(Tuple.Create(tag.Request, e));
                }
            }

            // The tag is removed before the callback so the request counts as answered even if the
            // callback throws.
            lock (_sync)
                _pendingHistory.Remove(tag.RequestId);
            var store = new BarStore(tag.Request.Instrument, tag.Request.TimeFrame);
            // Keeps bars inside the requested range, both ends inclusive: with FromDate at 10:00
            // and ToDate at 12:00, bars at 10:00 and 12:00 are kept and one at 12:01 is dropped.
            foreach (var bar in bars.Where(b => b.Timestamp >= tag.Request.FromDate && b.Timestamp <= tag.Request.ToDate))
                store.Add(bar);
            tag.Callback(this, tag.RequestId, tag.Request, store);
        }


        protected DayOHLCV GetLastDayOHLCV(IInstrument instrument)
        {
            L1Data last;
            lock (_sync)
                _lastLevel1.TryGetValue(instrument, out last);
            // The quote's Last price serves as the day's close and the date comes from the quote's
            // own timestamp.
            return last == null ? null : new DayOHLCV(instrument, last.Time.Date, last.Open, last.High, last.Low, last.Last, last.Volume);
        }


        private void HandleLevel1Quote(L1Data message)
        {
            lock (_sync)
                _lastLevel1[message.Instrument] = message;
            // The two zero arguments are passed as they stand; ask, bid, last, volume and time
            // come from the parsed message.
            var quote = new PersistentLevel1Quote(message.Instrument, message.Ask, message.Bid, message.Last, 0, 0, message.Volume, message.Time);
            NewQuote?.Invoke(this, new Level1QuoteEventArgs(quote));
            // The day bar is read back from _lastLevel1, so it reflects the quote just stored.
            DayOHLCVChanged?.Invoke(this, new DayOHLCVEventArgs(GetLastDayOHLCV(message.Instrument)));
        }
        private void HandleCoreException(Exception exception)
        {
            LogException(exception, GetType().Name);
        }
        /// <summary>
        /// True when the request went through (no exception).
        /// </summary>
        private static bool PerformCoreRequestDispatched(Exception coreRequestDispatchedException)
        {
            return coreRequestDispatchedException == null;
        }
        private async void RequestHistory(PendingHistoryRequest tag)
        {
            // During the delay the request can be stopped; the validity check after it then skips
            // sending.
            if (RequestDelay > TimeSpan.Zero)
                await Task.Delay(RequestDelay);
            if (!IsHistoryRequestValid(tag.RequestId))
                return;
            try
            {
                _dispatcher.RequestUrl(GetHistoryRequestUri(tag.Request), GetHistoryRequestHeaders(), false, tag, HandleHistoryRequestDispatched);
            }
            catch (Exception e)
            {
                HandleCoreException(e);
                // A failure to send is reported through the normal response handler, built from
                // the tag and the caught exception, so the caller still receives its callback with
                // an empty store.
                HandleHistoryRequestDispatched(new HttpRequestDispatcher.CallbackArgs(null, null, tag, HttpRequestDispatcher.ResponseMode.String, null, null, null, false, e));
            }
        }
        private async void RequestHistoryByHistoryRequestTag(HttpRequestDispatcher.CallbackArgs requestArgs)
        {
            await Task.Yield();
            RequestHistory((PendingHistoryRequest)requestArgs.Tag);
        }

        protected virtual void HandleHistoryRequestException(DatafeedHistoryRequest r, Exception e)
        {
            LogHistoryRequestException(r, e.Message);
        }

        protected virtual void HandleLevel1RequestException(Exception ex, object tag)
        {
            HandleCoreException(ex);
        }

        /// <summary>
        /// Asks the server for the quotes of the subscribed instruments.
        /// </summary>
        private void RequestLevel1()
        {
            List<Instrument> instruments;
            // Copies the set under the lock so the URI and the parser see the same instrument list
            // even if subscriptions change while the request is in flight.
            lock (_sync)
                instruments = _subscribed.ToList();
            // Nothing is sent when Level 1 is not supported, nothing is subscribed, or the
            // dispatcher has not been created yet.
            if (!SupportsLevel1Requests || instruments.Count == 0 || _dispatcher == null)
                return;
            _dispatcher.RequestUrl(GetLevel1RequestUri(instruments), null, false, instruments, args =>
            {
                // A failed request produces no quotes and, by default, is only logged with the
                // feed's type name.
                if (args.Exception != null)
                {
                    HandleLevel1RequestException(args.Exception, args.Tag);
                    return;
                }
                foreach (var message in ParseLevel1Response(instruments, args.Response))
                    HandleLevel1Quote(message);
            });
        }

        protected void LogHistoryRequestException(DatafeedHistoryRequest r, string message)
        {
            LogWarning("History request {0} failed: {1}", r, message);
        }

        protected ICore Core => Calc.CurrentCore;


        protected static double ParseDoubleSafety(string str)
        {
            return Calc.ParseDoubleSafety(str);
        }

        protected static int ParseInt32Safety(string str)
        {
            return Calc.ParseInt32Safety(str);
        }

        protected static long ParseInt64Safety(string str)
        {
            return Calc.ParseInt64Safety(str);
        }

        protected void AddLastDailyBarIfNeed(IInstrument instrument, IList<Bar> bars)
        {
            // Adds the current day from the last quote when history ends before the quote's date
            // and the final bar is stamped at midnight: bars ending at 00:00 of day D-1 plus a
            // quote from day D get a bar for D, while a final bar at 15:30 of D-1 gets nothing.
            var day = GetLastDayOHLCV(instrument);
            // Nothing is added without a stored quote or when the list is empty.
            if (day == null || bars.Count == 0 || bars[bars.Count - 1].Timestamp.Date >= day.Date)
                return;
            if (bars[bars.Count - 1].Timestamp.TimeOfDay == TimeSpan.Zero)
                bars.Add(new Bar(day.Date, day.Open, day.High, day.Low, day.Close, day.Volume));
        }

        /// <summary>
        /// A request is valid until it is answered or stopped.
        /// </summary>
        protected bool IsHistoryRequestValid(int requestId)
        {
            // Both the sending path and the response handler check this, so removing an id at any
            // time stops the request's callback.
            lock (_sync)
                return _pendingHistory.ContainsKey(requestId);
        }

        /// <summary>
        /// No extra headers by default; Level 1 requests always go without headers.
        /// </summary>
        protected virtual NameValueCollection GetHistoryRequestHeaders()
        {
            return null;
        }

        /// <summary>
        /// Zero by default, which sends history requests without waiting.
        /// </summary>
        protected virtual TimeSpan RequestDelay => TimeSpan.Zero;

        protected virtual bool SupportsLevel1Requests => true;

        protected int L1RequestInterval => 0;
    }
}
