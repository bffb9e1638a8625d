/*
 * Runs a market data and trading feed over a WebSocket whose binary frames are protobuf ClientMsg
 * and ServerMsg messages. Connect opens the socket, sends the logon from OnSocketOpened and blocks
 * on logonEvent until HandleLogonResult, a socket error or the time-out ends the wait. After a
 * successful logon it loads accounts, asks for balances, opens the trade subscription, sets
 * Connected, starts pinging and re-subscribes market data. Each incoming frame is deserialized and
 * fanned out by HandleServerMessage to handlers for quotes, bars, time and sales, orders,
 * positions and information reports; these match replies to requests through ids from
 * GetNextRequestId. A request for a contract whose metadata is not cached first goes through
 * symbol resolution, and ProcessInformationReport resumes it by its RequestKind, while shared
 * tables are guarded by the sync lock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.QUAREVIA;
using WebSocket4Net;
using System.Net.Sockets;
using WebAPI_1;
using SuperSocket.ClientEngine;
using Level1Quotes;
using ValbeZa.QUAREVIA.Converters;
using ValbeZa.QUAREVIA.Errors;
using ValbeZa.QUAREVIA.Requests;


namespace ValbeZa.QUAREVIA
{
    public partial class QUAREVIADatafeed : DatafeedBase, IDatafeedLevel1, IDatafeed, IPluginResource, IDatafeedConnection, IDatafeedLevel2, IDatafeedTimeSales, IDatafeedOrders, IDatafeedPositionsUpdater, IDatafeedPositions, IDatafeedInstruments, IDatafeedHistory, IDatafeedTicks, IDatafeedAskBidHistory
    {
        /// <summary>
        /// GetServerName falls back to the first entry of this list whenever the server parameter
        /// is not set.
        /// </summary>
        private static readonly string[] ServerAddresses = { "wss://demoapi.quarevia.com", "wss://demoapi2.quarevia.com", "wss://api.quarevia.com" };


        #region Properties


        /// <summary>
        /// Plugin name
        /// </summary>
        public override string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => "QUAREVIA";
        }

        #region Override properties

        /// <summary>
        /// Raised when request to the datafeed overflows
        /// the rate limit (for example: new history request is
        /// passed or new quote subscription is made).
        /// </summary>
        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;

        /// <summary>
        /// Current connection status of the datafeed.
        /// </summary>
        public override DatafeedConnectionStatus ConnectionStatus
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => connectionStatus;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected set
            {
                // Assigning the status it already has raises nothing, so ConnectionStatusChanged
                // fires only on a real transition, such as Connected to ConnectionLost, and never
                // twice for a repeated Connecting.
                if (connectionStatus != value)
                {
                    var prevStatus = connectionStatus;
                    // The field is written before OnConnectionStatusChanged runs, so handlers that
                    // read ConnectionStatus see the new value; prevStatus is captured first
                    // because the field is overwritten here.
                    connectionStatus = value;
                    OnConnectionStatusChanged(prevStatus, value);
                }
            }
        }

        public override event EventHandler<EventArgs> ConnectionStatusChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                // Delegate.Combine treats a null list as empty and returns a new delegate, so the
                // first handler needs no special case and a handler already running from the old
                // list is not affected.
                connectionStatusChanged = (EventHandler<EventArgs>)Delegate.Combine(connectionStatusChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                connectionStatusChanged = (EventHandler<EventArgs>)Delegate.Remove(connectionStatusChanged, value);
            }
        }

        /// <summary>
        /// Raised when a Connected feed loses its link: the socket closes, the gateway logs off, a
        /// ping goes unanswered, or a socket error arrives after logon; reconnecting is left to its
        /// handlers.
        /// </summary>
        public override event EventHandler<EventArgs> ReconnectRequested
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                // Delegates are immutable: each add builds a new combined list and stores it in
                // reconnectRequested, and the raisers call it through ?.Invoke, so they use the
                // list as it was at that moment.
                System.Threading.Interlocked.Exchange(ref reconnectRequested, (EventHandler<EventArgs>)System.Delegate.Combine(reconnectRequested, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                System.Threading.Interlocked.Exchange(ref reconnectRequested, (EventHandler<EventArgs>)System.Delegate.Remove(reconnectRequested, value));
            }
        }

        #endregion

        #endregion

        #region Datafeed connect / login / disconnect


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            // A null argument becomes a default parameter set, so later parameter lookups read an
            // object rather than null.
            ConnectParameters = connectParams ?? new DatafeedConnectParameters();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Connect(Plugins.Tasks.AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            // A reconnect after a lost connection drops the old socket first.
            if (socket != null)
                Disconnect(false);
            // Connecting is set before the socket exists so OnSocketError can tell an error during
            // logon, which must wake the waiting thread, from one on a live connection.
            ConnectionStatus = DatafeedConnectionStatus.Connecting;
            // Leftovers of an earlier attempt are cleared and the event reset; otherwise a stale
            // logon result, error text or signalled event could end this attempt's wait at once.
            logonResult = null;
            socketError = null;
            logonEvent.Reset();
            // GetServerAddress makes the URL end in a slash; the four handlers attached below are
            // the same ones SetDisconnected detaches.
            var webSocket = new WebSocket(GetServerAddress());
            webSocket.Opened += OnSocketOpened;
            webSocket.Error += OnSocketError;
            // A close goes to OnEventRaised, which acts only when the closing socket is the
            // current one and the feed is Connected, so a close during logon is left to the wait
            // below.
            webSocket.Closed += OnEventRaised;
            webSocket.DataReceived += OnSocketDataReceived;
            // The field is set before Open so the handlers' comparison of sender with socket
            // matches from the first event on.
            socket = webSocket;
            // Once the socket opens, OnSocketOpened sends the logon; the reply reaches
            // HandleLogonResult through HandleServerMessage, which stores it and sets logonEvent.
            webSocket.Open();
            // The logon result, a socket error or the time-out ends the wait.
            logonEvent.WaitOne(LogonTimeout);
            // The field is read once: it is null after a time-out or a socket error, and holds the
            // gateway's reply, successful or not, otherwise.
            var result = logonResult;
            // Three cases fail here: no reply within LogonTimeout, a socket error before any
            // reply, or a reply whose result code is not SUCCESS.
            if (result == null || result.result_code != (uint)LogonResult.ResultCode.SUCCESS)
            {
                // The reason prefers the gateway's own text when a reply came, then the socket
                // error message, and only then a generic text naming the server that was tried.
                var reason = result != null ? result.text_message : socketError ?? "No logon result from " + GetServerName();
                Log("QUAREVIA: logon failed: " + reason, reason);
                // Cleanup comes before the throw, so the caller sees a Disconnected feed with the
                // socket detached and the request tables empty.
                SetDisconnected();
                throw new ConnectorException(reason);
            }
            // Accounts load first because GetAccountId, used by order requests, and
            // GetDatafeedAccount, used by every balance, collateral and position report, read that
            // table.
            LoadAccounts();
            RequestTradeSnapshot();
            SubscribeTrades();
            // Connected is set before pinging and re-subscribing: OnPingTimer stops at once and
            // SubscribeContract sends nothing unless the status is Connected.
            SetConnected();
            StartPing();
            // level1Instruments survives SetDisconnected, so after a reconnect every instrument
            // still in use gets its market data again without its users subscribing anew.
            ResubscribeMarketData();
        }      

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected string GetServerName()
        {
            // A server parameter overrides the default; GetParameter returning null selects the
            // first ServerAddresses entry. The same name appears in Connect's failure text.
            return GetParameter(ServerParameter) ?? ServerAddresses[0];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected string GetServerAddress()
        {
            var name = GetServerName();
            // A name already ending in '/' is returned unchanged and any other gets one slash
            // appended, so the slash is never doubled.
            return name.EndsWith("/") ? name : name + "/";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool CanConnect()
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Disconnect(bool isManualDisconnect)
        {
            // socket is copied once because the close, logoff and ping handlers can set the field
            // to null on another thread between this check and the sends.
            var current = socket;
            // The closing messages go out only over an open socket; a closed or still-connecting
            // one goes straight to cleanup.
            if (current != null && current.State == WebSocketState.Open)
            {
                try
                {
                    // Order: every contract's market data is ended, then the trade subscription,
                    // then the logoff, all over the same socket; a send failure skips the messages
                    // after it.
                    UnsubscribeMarketData();
                    UnsubscribeTrades();
                    Send(new ClientMsg { logoff = new Logoff { text_message = "logoff" } });
                }
                catch (Exception)
                {
                    // The socket is closed below either way.
                }
            }
            // Runs whether or not the messages went out: it stops the ping chain, detaches and
            // closes the socket, clears the request tables and sets Disconnected.
            SetDisconnected();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DatafeedLimits GetDatafeedLimits()
        {
            return null;            
        }




        #endregion


        #region IDatafeedHistory

        /// <summary>
        /// Converts request to request source that pass
        /// common ValbeZa temporal requirements into
        /// BarTimeBase, TimeSpan, BarsCount and which are
        /// possible to pass to the datafeed.
        /// For example: it might be required to convert
        /// TimeFrame request into TimeSpan one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
        {
            // The gateway's bar units are minutes, hours, days, weeks and months of any count.
            return request;
        }

        /// <summary>
        /// Asynchronously loads history represented by source into TemplateDataSeries.
        /// </summary>
        /// <remarks>
        /// By default supports only TimeSpan and BarsCount types of history requests.
        /// For TimeFrame history request (<see cref="DatafeedHistoryRequest.RequestKind"/> property)
        /// use <see cref="ConvertToSupportedRequest"/> method to convert them. Also for implementing
        /// additional request types override <see cref="ConvertToSupportedRequest"/> and, optionally,
        /// <see cref="CheckShowHistoryWarning"/> methods.
        /// </remarks>
        /// <param name="requestId">Unique request identifier</param>
        /// <param name="request">History request to proceed</param>
        /// <param name="callback">Callback function that issues when history is loaded</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            // The id, request and callback travel together so a symbol-resolution reply can resume
            // this same request later.
            var info = new DatafeedHistoryRequestInfo { RequestId = requestId, Request = request, Callback = callback };
            // With cached metadata the bar request goes out at once; otherwise the info is parked
            // with a resolution request, and ProcessInformationReport hands it to
            // HandleHistoryReport, which calls RequestHistory with the resolved metadata.
            var metadata = GetContractMetadata(request.Instrument);
            if (metadata == null)
                RequestSymbolResolution(request.Instrument, RequestKind.GetHistory, info);
            else
                RequestHistory(info, metadata);
        }

        /// <summary>
        /// Cancels async history request identified by requestId.
        /// The result data of cancelled request should not be passed into callback.
        /// </summary>
        /// <param name="requestId">Request identifier to cancel</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void StopAsyncGet(int requestId)
        {
            // Pending bar and tick requests and pending symbol resolutions with this id are
            // dropped; later replies then find no entry and are ignored, and no callback is
            // invoked for them.
            lock (sync)
            {
                // ToList takes a snapshot of the matches first, because removing from a Dictionary
                // while enumerating it throws.
                foreach (var pair in historyRequests.Where(p => p.Value.GetRequestInfo().RequestId == requestId).ToList())
                    historyRequests.Remove(pair.Key);
                // The as-cast yields null for entries whose State is not a DatafeedRequestInfo,
                // such as Level 1 resolutions whose State is null, so those are never removed
                // here.
                foreach (var pair in informationRequests.Where(p => (p.Value.Request.State as DatafeedRequestInfo)?.RequestId == requestId).ToList())
                    informationRequests.Remove(pair.Key);
            }
        }

        /// <summary>
        /// Gets whether the datafeed is limited by a number of
        /// bars in future or in past.
        /// </summary>
        public bool HasHistoryLimit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// Gets open price strategy used by the datafeed for 
        /// completing history.
        /// </summary>
        public OpenPriceStrategy OpenPriceStrategy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return OpenPriceStrategy.PrevClose; }
        }

        #endregion

        #region IDatafeedTicks

        /// <summary>
        /// Asynchronoursly gets ticks for the instrument.
        /// </summary>
        /// <param name="requestId">Request identifier</param>
        /// <param name="instrument">Tick instrument (with name and other properties)</param>
        /// <param name="startDt">Start datetime (UTC)</param>
        /// <param name="endDt">End datetime (UTC)</param>
        /// <param name="callback">Callback function to pass ticks into</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AsyncGetTicks(int requestId, IInstrument instrument, DateTime startDt, DateTime endDt, DatafeedHistoryTicksCallback callback)
        {
            // The info is passed as untyped state; RequestTicks casts it back when metadata is
            // cached, or ProcessInformationReport hands it on after resolution.
            RequestTicks(instrument, new DatafeedTicksRequestInfo { RequestId = requestId, Instrument = instrument, StartDate = startDt, EndDate = endDt, Callback = callback });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StopAsyncGetTicks(int requestId)
        {
            // Ticks and bid and ask requests live in the same tables as bar requests, so the
            // shared cancel by id covers them.
            StopAsyncGet(requestId);
        }
        

        #endregion

        #region IDatafeedLevel1

        public event EventHandler<Level1QuoteEventArgs> NewQuote
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                System.Threading.Interlocked.Exchange(ref newQuote, (EventHandler<Level1QuoteEventArgs>)Delegate.Combine(newQuote, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                System.Threading.Interlocked.Exchange(ref newQuote, (EventHandler<Level1QuoteEventArgs>)Delegate.Remove(newQuote, value));
            }
        }

        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] add { } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] remove { } }

        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] add { } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] remove { } }

        #region IDatafeedQuotes

        /// <summary>
        /// Subscribe to level 1 quotes for instruments specified
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Subscribe(IEnumerable<Instrument> instruments)
        {
            foreach (var instrument in instruments)
                Subscribe(instrument);
        }

        /// <summary>
        /// Subscribe to level 1 quotes for instrument specified
        /// </summary>
        /// <param name="instrument">Instrument to subscribe</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Subscribe(Instrument instrument)
        {
            // level1Symbols, timeSalesSymbols and level2Symbols record who uses a contract;
            // ReleaseContract ends its market data only when none of them holds the symbol.
            lock (sync)
                level1Symbols.Add(GetSymbol(instrument));
            SubscribeContract(instrument);
        }

        /// <summary>
        /// Asks for the contract's market data, which Level 1, time and sales and Level 2 share.
        /// </summary>
        private void SubscribeContract(Instrument instrument)
        {
            // The instrument is remembered even while disconnected, so ResubscribeMarketData
            // subscribes it after the next logon; a repeated call just overwrites the entry.
            lock (sync)
                level1Instruments[GetSymbol(instrument)] = instrument;
            // While not Connected nothing is sent; the last step of Connect picks the instrument
            // up from level1Instruments.
            if (ConnectionStatus != DatafeedConnectionStatus.Connected)
                return;
            var metadata = GetContractMetadata(instrument);
            // The resolution carries no state: once resolved, ProcessInformationReport only needs
            // the instrument, and it checks level1Instruments again before subscribing.
            if (metadata == null)
                RequestSymbolResolution(instrument, RequestKind.Level1Subscribe, null);
            else
                SubscribeMarketData(instrument, metadata);
        }

        /// <summary>
        /// Unsubscribe from level 1 quotes for instrument specified
        /// </summary>
        /// <param name="instrument">Instrument to unsubscribe</param>
        /// <returns>
        /// Subscription type which might be <see cref="F:ValbeZa.Plugins.SubscribeType.None"/>.
        /// For <see cref="F:ValbeZa.Plugins.SubscribeType.OnlyForCurrentUser"/> result
        /// no actual unsubscription has been made since the particular instrument has been 
        /// subscribed by other datafeed users.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SubscribeType UnSubscribe(Instrument instrument)
        {
            // A symbol not held for Level 1 returns None and leaves the contract's subscription
            // alone.
            lock (sync)
                if (!level1Symbols.Remove(GetSymbol(instrument)))
                    return SubscribeType.None;
            // None means no subscription was removed for this instrument (time and sales and
            // Level 2 come with the same market data, so it goes on for them).
            return ReleaseContract(instrument) ? SubscribeType.Level1 : SubscribeType.None;
        }

        /// <summary>
        /// Ends the contract's market data once neither Level 1 nor time and sales nor Level 2 uses
        /// its symbol; false while one still does.
        /// </summary>
        private bool ReleaseContract(Instrument instrument)
        {
            var symbol = GetSymbol(instrument);
            lock (sync)
                if (level1Symbols.Contains(symbol) || timeSalesSymbols.Contains(symbol) || level2Symbols.Contains(symbol) || !level1Instruments.Remove(symbol))
                    return false;
            // Without cached metadata no contract id is known to cancel; a resolution still in
            // flight later finds the symbol gone from level1Instruments and subscribes nothing.
            var metadata = GetContractMetadata(instrument);
            if (metadata == null)
                return true;
            lock (sync)
            {
                // With the subscription entry gone HandleRealTimeMarketData drops further data for
                // the contract, and the stored last quote no longer seeds a later subscription.
                level1Subscriptions.Remove(metadata.contract_id);
                lastQuotes.Remove(metadata.contract_id);
            }
            // While not Connected only the local tables change; the cancel message is sent on a
            // live connection only.
            if (ConnectionStatus == DatafeedConnectionStatus.Connected)
            {
                // Level 0 ends the contract's market data.
                var message = new ClientMsg();
                // The id comes from the shared counter, like every other request's.
                message.market_data_subscription.Add(new MarketDataSubscription { contract_id = metadata.contract_id, level = 0, request_id = GetNextRequestId() });
                Send(message);
            }
            return true;
        }

        #endregion

        #endregion

        #region IDatafeedTimeSales

        #region IDatafeedTimeSales

        /// <summary>
        /// Subscribe to time and sales data for instrument specified.
        /// </summary>
        /// <param name="instrument">Instrument to subscribe to T&amp;S</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SubscribeTimeSales(Instrument instrument)
        {
            lock (sync)
                timeSalesSymbols.Add(GetSymbol(instrument));
            // The trades come with the contract's market data.
            SubscribeContract(instrument);
        }

        /// <summary>
        /// Unsubscribe to time and sales data for instrument specified.
        /// </summary>
        /// <param name="instrument">Instrument to unsubscribe from T&amp;S</param>
        /// <returns>
        /// Subscription type which might be <see cref="F:ValbeZa.Plugins.SubscribeType.None"/>.
        /// For <see cref="F:ValbeZa.Plugins.SubscribeType.OnlyForCurrentUser"/> result
        /// no actual unsubscription has been made since the particular instrument has been 
        /// subscribed by other datafeed users.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SubscribeType UnsubscribeTimeSales(Instrument instrument)
        {
            // Like UnSubscribe, a symbol not held for time and sales returns None without touching
            // the contract.
            lock (sync)
                if (!timeSalesSymbols.Remove(GetSymbol(instrument)))
                    return SubscribeType.None;
            // The contract's market data continues while Level 1 or Level 2 still holds the
            // symbol; the result is TimeAndSales whether or not a cancel was sent.
            ReleaseContract(instrument);
            return SubscribeType.TimeAndSales;
        }

        /// <summary>
        /// Raised when new time and sales data is available.
        /// </summary>
        public event EventHandler<DatafeedTimeSalesInfoEventArgs> NewTimeSalesItem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                System.Threading.Interlocked.Exchange(ref newTimeSalesItem, (EventHandler<DatafeedTimeSalesInfoEventArgs>)Delegate.Combine(newTimeSalesItem, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                System.Threading.Interlocked.Exchange(ref newTimeSalesItem, (EventHandler<DatafeedTimeSalesInfoEventArgs>)Delegate.Remove(newTimeSalesItem, value));
            }
        }
        #endregion
        #endregion

        #region IDatafeedLevel2

        #region IDatafeedLevel2

        /// <summary>
        /// Makes instrument subscription to receive level 2 data.
        /// </summary>
        /// <param name="instrument">The instrument to subscribe.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SubscribeLevel2(Instrument instrument)
        {
            // The symbol in level2Symbols keeps ReleaseContract from ending the contract's market
            // data while Level 2 still uses it.
            lock (sync)
                level2Symbols.Add(GetSymbol(instrument));
            SubscribeContract(instrument);
        }

        /// <summary>
        /// Makes instrument unsubscribe to receive level 2 data.
        /// </summary>
        /// <param name="instrument">The instrument to subscribe.</param>
        /// <returns>
        /// Subscription type which might be <see cref="F:ValbeZa.Plugins.SubscribeType.None"/>.
        /// For <see cref="F:ValbeZa.Plugins.SubscribeType.OnlyForCurrentUser"/> result
        /// no actual unsubscription has been made since the particular instrument has been 
        /// subscribed by other datafeed users.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SubscribeType UnsubscribeLevel2(Instrument instrument)
        {
            // removed decides both the returned type and whether the contract's subscription is
            // touched at all.
            bool removed;
            lock (sync)
                removed = level2Symbols.Remove(GetSymbol(instrument));
            var metadata = GetContractMetadata(instrument);
            // Unless it ends here, the contract's subscription goes back to trades and best bid and ask.
            if (removed && !ReleaseContract(instrument) && metadata != null && ConnectionStatus == DatafeedConnectionStatus.Connected)
                SubscribeMarketData(instrument, metadata);
            // Example: Level 1 and Level 2 both hold a symbol with cached metadata; removing Level
            // 2 leaves Level 1, ReleaseContract returns false, SubscribeMarketData is sent again
            // for the contract, and the result is Level2. A symbol Level 2 never held returns None
            // and sends nothing.
            return removed ? SubscribeType.Level2 : SubscribeType.None;
        }

        /// <summary>
        /// Raised on each new level 2 data update.
        /// </summary>
        public event EventHandler<DatafeedLevel2UpdateEventArgs> NewLevel2Update
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                System.Threading.Interlocked.Exchange(ref newLevel2Update, (EventHandler<DatafeedLevel2UpdateEventArgs>)Delegate.Combine(newLevel2Update, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                System.Threading.Interlocked.Exchange(ref newLevel2Update, (EventHandler<DatafeedLevel2UpdateEventArgs>)Delegate.Remove(newLevel2Update, value));
            }
        }
        #endregion

        #endregion

        #region IDatafeedOrders

        #region IDatafeedOrders

        /// <summary>
        /// Submits new order to the server.
        /// </summary>
        /// <param name="order">Order to submit</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SubmitOrder(ITradingOrder order)
        {
            // An unresolved instrument parks the order with a symbol resolution;
            // ProcessInformationReport then sends it with the resolved metadata, or raises
            // Rejected on the order when resolution fails.
            var metadata = GetContractMetadata(order.Instrument);
            if (metadata == null)
                RequestSymbolResolution(order.Instrument, RequestKind.SubmitOrder, order);
            else
                SendOrderRequest(order, metadata, false);
        }

        /// <summary>
        /// Replaces an existing working order to the server.
        /// If datafeed doesn't support this functionality order should be 
        /// just passed to the <see cref="ValbeZa.Plugins.IDatafeedOrders.SubmitOrder"/> without notification on Replace status
        /// </summary>
        /// <param name="order">Order to replace</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReplaceOrder(ITradingOrder order)
        {
            // Prices travel as integers in the contract's scale: price divided by
            // correct_price_scale and rounded. Example: 4150.25 with a scale of 0.25 gives 16601.
            var metadata = GetContractMetadata(order.Instrument);
            // Both client ids are the order's Id, so ordersByClientId keeps finding the order
            // under the same key after the modification.
            var request = new OrderRequest
            {
                request_id = GetNextRequestId(),
                modify_order = new ModifyOrder
                {
                    order_id = order.OrderNumber, account_id = GetAccountId(order.Account), orig_cl_order_id = order.Id.ToString(),
                    cl_order_id = order.Id.ToString(), qty = (uint)order.Quantity,
                    limit_price = metadata == null ? 0 : (long)Math.Round(order.Price / metadata.correct_price_scale),
                    stop_price = metadata == null ? 0 : (long)Math.Round(order.StopPrice / metadata.correct_price_scale),
                },
            };
            // SendOrder records the order under this request id, so a reject maps back to it, and
            // under its client id for later statuses.
            SendOrder(request, ToOrderState(order));
        }

        /// <summary>
        /// Cancels existing working order.
        /// </summary>
        /// <param name="order">Order to cancel</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CancelOrder(ITradingOrder order)
        {
            // The cancel is addressed by the gateway's order number and account id; its time is
            // the current UTC time put through the converter, whose base time HandleLogonResult
            // set at logon.
            var request = new OrderRequest
            {
                request_id = GetNextRequestId(),
                cancel_order = new CancelOrder
                {
                    order_id = order.OrderNumber, account_id = GetAccountId(order.Account), orig_cl_order_id = order.Id.ToString(), cl_order_id = order.Id.ToString(),
                    when_utc_time = QUAREVIAConverter.ToUtcTime(DateTime.UtcNow),
                },
            };
            // Same bookkeeping as a new order: a reject of this cancel is raised as Rejected on
            // the order.
            SendOrder(request, ToOrderState(order));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateOrderState(int orderId, TradingOrderState orderState)
        {
        }

        /// <summary>
        /// Cancels all active working orders for account specified.
        /// </summary>
        /// <param name="account">Account for which all orders are cancelled</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CancelAllOrders(IAccount account)
        {
            // This request goes out directly rather than through SendOrder, so
            // HandleOrderRequestReject finds no order for its id and ignores a reject of it.
            var request = new OrderRequest
            {
                request_id = GetNextRequestId(),
                cancel_all_orders = new CancelAllOrders { when_utc_time = QUAREVIAConverter.ToUtcTime(DateTime.UtcNow) },
            };
            // GetAccountId maps a null or unknown account to the first loaded account id, or to 0
            // when no account is loaded.
            request.cancel_all_orders.account_order_filter.Add(new AccountOrderFilter { account_id = GetAccountId(account) });
            var message = new ClientMsg();
            message.order_request.Add(request);
            Send(message);
        }

        /// <summary>
        /// Gets whether the specified time in force for the specified account
        /// is allowed.
        /// </summary>
        /// <param name="account">Account to check time in force in</param>
        /// <param name="timeInForce">Time in force to check</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsAllowedTimeInForce(IAccount account, ValbeZa.Plugins.TimeInForce timeInForce)
        {
            return true;
        }

        /// <summary>
        /// Gets the margin per contract for the instrument specified.
        /// </summary>
        /// <param name="account">Account to check</param>
        /// <param name="instrument">Instrument to check</param>
        /// <returns>
        /// Zero if there's no limitation of number of contracts to trade in margin terms.
        /// Non-zero value which means margin per contract if there's such trading requirement.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double GetMargin(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        /// <summary>
        /// Gets the number of ticks away the protective order (stop-loss) must be 
        /// from the current price. 
        /// </summary>
        /// <param name="account">Account to check</param>
        /// <param name="instrument">Instrument to check</param>
        /// <returns>
        /// Zero if there's no such limitation (the price just must not be equal to the current one).
        /// Non-zero otherwise.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetStopDistance(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        /// <summary>
        /// Gets the required minimal quantity of the order for the instrument specified.
        /// </summary>
        /// <param name="account">Account to check</param>
        /// <param name="instrument">Instrument to check</param>
        /// <returns>
        /// Zero if there's no limitation of minimal order quantity. 
        /// Non-zero value there's a minimal order quantity limit.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetMinQuantity(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        /// <summary>
        /// Gets maximal available quantity for the instrument specified.
        /// </summary>
        /// <param name="account">Account to check</param>
        /// <param name="instrument">Instrument to check</param>
        /// <returns>Zero if the limit is not considered, non-zero value otherwise</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetMaxQuantity(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        /// <summary>
        /// Gets the quantity step for the instrument specified.
        /// </summary>
        /// <param name="account">Account to check</param>
        /// <param name="instrument">Instrument to check</param>
        /// <returns>
        /// Zero if there's no limitation, non-zero order quantity step value otherwise.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetMinStepQuantity(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        /// <summary>
        /// Gets the quantity divider for the instrument specified.
        /// </summary>
        /// <param name="account">Account to check</param>
        /// <param name="instrument">Instrument to check</param>
        /// <returns>1 for default quantity divider (if there's no limitation), non-zero value to divide the quantity on.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetQuantityDivider(IAccount account, IInstrument instrument)
        {
            return 1;
        }

        /// <summary>
        /// Gets all the accounts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            // The list is built under the lock, so callers get a snapshot that later account
            // reports do not change; each entry pairs the account name with the brokerage account
            // id.
            lock (sync)
                return accounts.Values.Select(a => new DatafeedAccount { AccountNumber = a.name, BrokerId = a.brokerage_account_id }).ToList();
        }

        /// <summary>
        /// Gets previously closed orders. Implementing this method is an optional functionality.
        /// Should return null if not implemented by the datafeed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt)
        {
            // The gateway's historical orders since the time given; the call waits for its report.
            var id = GetNextRequestId();
            // Response is a list that ProcessInformationReport appends to as partial reports
            // arrive; CompletionEvent is set by the complete or failing one.
            var pending = new PendingRequest { Kind = RequestKind.GetHistoricalOrders, CompletionEvent = new AutoResetEvent(false), Response = new List<OrderStatus>() };
            // The entry is registered before the request goes out, so even a reply handled on the
            // socket thread before Send returns finds it.
            lock (sync)
                informationRequests[id] = new SubmitInformationRequestResult(id, pending);
            var request = new HistoricalOrdersRequest { from_date = QUAREVIAConverter.ToUtcTime(fromDt) };
            if (account != null)
                request.account_id.Add(GetAccountId(account));
            var message = new ClientMsg();
            message.information_request.Add(new InformationRequest { id = id, historical_orders_request = request });
            Send(message);
            // The call blocks until the final report or LogonTimeout; on time-out the orders
            // received so far are returned, and the entry stays until a final report or a
            // disconnect removes it.
            pending.CompletionEvent.WaitOne(LogonTimeout);
            List<OrderStatus> statuses;
            lock (sync)
                statuses = ((List<OrderStatus>)pending.Response).ToList();
            // Kept are orders with a known instrument, of the given account (any account when
            // account is null), in a final state: filled, cancelled or rejected.
            return statuses.Select(ToRecoveredOrder)
                .Where(o => o.Instrument != null && (account == null || o.Account == account.Name)
                    && (o.State == OrderState.Filled || o.State == OrderState.Cancelled || o.State == OrderState.Rejected))
                .ToList();
        }

        /// <summary>
        /// Gets currently Opened orders
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
        {
            List<OrderStatus> statuses;
            lock (sync)
                statuses = orderStatuses.Values.ToList();
            // Kept are working, part-filled and pending orders with a known instrument and, unless
            // account is null, the given account name.
            return statuses.Select(ToRecoveredOrder)
                .Where(o => o.Instrument != null && (account == null || o.Account == account.Name)
                    && (o.State == OrderState.Working || o.State == OrderState.PartFilled || o.State == OrderState.PendingSubmit
                        || o.State == OrderState.PendingCancel || o.State == OrderState.PendingReplace))
                .ToList();
        }

        /// <summary>The order the server holds, as the trading manager recovers it.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private RecoveredOrder ToRecoveredOrder(OrderStatus status)
        {
            ContractMetadata metadata;
            // Cached metadata for the contract id wins, then the first metadata carried in the
            // status itself, else none.
            lock (sync)
                metadataById.TryGetValue(status.order.contract_id, out metadata);
            metadata = metadata ?? status.contract_metadata.FirstOrDefault();
            // With no metadata the scale is 1 and Instrument stays null; GetOpenedOrders,
            // GetClosedOrders and CreateOrderState drop such orders.
            var scale = metadata == null ? 1 : metadata.correct_price_scale;
            var order = status.order;
            OrderType type;
            // Any gateway order type other than limit, stop and stop-limit is reported as Market.
            switch ((Order.OrderType)order.order_type)
            {
                case Order.OrderType.LMT: type = OrderType.Limit; break;
                case Order.OrderType.STP: type = OrderType.Stop; break;
                case Order.OrderType.STL: type = OrderType.StopLimit; break;
                default: type = OrderType.Market; break;
            }
            var time = QUAREVIAConverter.ToDateTime(status.status_utc_time);
            int id;
            return new RecoveredOrder
            {
                Id = int.TryParse(order.cl_order_id, out id) ? id : 0, OrderNumber = status.order_id, Account = GetDatafeedAccount(status.account_id)?.AccountNumber,
                Instrument = metadata == null ? null : GetInstrumentByMetadata(metadata) as Instrument, RawSymbol = metadata?.contract_symbol,
                Type = type, OrderDirection = order.side == (uint)Order.Side.BUY ? OrderDirection.Buy : OrderDirection.Sell,
                Quantity = (int)order.qty, FilledQuantity = (int)status.fill_qty, AvgFillPrice = status.avg_fill_price_correct,
                Price = order.limit_price * scale, StopPrice = order.stop_price * scale, State = ToOrderState(status),
                Tif = order.duration == (uint)Order.Duration.GTC ? ValbeZa.Plugins.TimeInForce.Gtc : ValbeZa.Plugins.TimeInForce.Day,
                CreationTime = time, LastChange = time,
            };
        }

        /// <summary>
        /// Raised when existing order state changes due to some fillings and etc.
        /// </summary>
        public event EventHandler<OrderChangedEventArgs> OrderChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                System.Threading.Interlocked.Exchange(ref orderChanged, (EventHandler<OrderChangedEventArgs>)Delegate.Combine(orderChanged, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                System.Threading.Interlocked.Exchange(ref orderChanged, (EventHandler<OrderChangedEventArgs>)Delegate.Remove(orderChanged, value));
            }
        }

        /// <summary>
        /// Raised when a new order (sent by somewhere else) is created.
        /// </summary>
        public event EventHandler<DatafeedOrderEventArgs> NewOrder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                System.Threading.Interlocked.Exchange(ref newOrder, (EventHandler<DatafeedOrderEventArgs>)Delegate.Combine(newOrder, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                System.Threading.Interlocked.Exchange(ref newOrder, (EventHandler<DatafeedOrderEventArgs>)Delegate.Remove(newOrder, value));
            }
        }

        /// <summary>
        /// Raised when account data has changed.
        /// </summary>
        public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                System.Threading.Interlocked.Exchange(ref accountChanged, (EventHandler<DatafeedAccountChangedEventArgs>)Delegate.Combine(accountChanged, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                System.Threading.Interlocked.Exchange(ref accountChanged, (EventHandler<DatafeedAccountChangedEventArgs>)Delegate.Remove(accountChanged, value));
            }
        }

        #endregion

        #endregion

        #region IDatafeedPositions

        #region IDatafeedPositionsUpdater

        /// <summary>
        /// Gets current opened positions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IEnumerable<DatafeedPosition> GetOpenedPositions()
        {
            // Flat positions stay in the table under their account and contract key but are left
            // out here.
            lock (sync)
                return positions.Values.Where(p => p.Quantity != 0).Select(p => new DatafeedPosition(p)).ToList();
        }

        /// <summary>
        /// Raised when positions has changed.
        /// </summary>
        public event EventHandler<DatafeedPositionEventArgs> PositionChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                System.Threading.Interlocked.Exchange(ref positionChanged, (EventHandler<DatafeedPositionEventArgs>)Delegate.Combine(positionChanged, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                System.Threading.Interlocked.Exchange(ref positionChanged, (EventHandler<DatafeedPositionEventArgs>)Delegate.Remove(positionChanged, value));
            }
        }

        /// <summary>
        /// Gets current positions.
        /// </summary>
        /// <param name="account">Account to get positions for</param>
        /// <param name="instruments">Instruments to get positions for</param>
        /// <param name="callback">Callback function to call with positions update</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetPositionsUpdate(IAccount account, IEnumerable<IInstrument> instruments, DatafeedPositionsUpdaterCallback callback)
        {
            // Symbols are matched ignoring case; a null or empty instrument list means all
            // instruments.
            var symbols = new HashSet<string>((instruments ?? Enumerable.Empty<IInstrument>()).Select(GetSymbol), StringComparer.OrdinalIgnoreCase);
            // Positions are matched by account name; with a null account only positions whose
            // Account is also null match.
            var list = GetOpenedPositions().Where(p => p.Account == account?.Name && (symbols.Count == 0 || symbols.Contains(p.Instrument.Symbol))).ToList();
            // The callback runs at once on the caller's thread with the current table; nothing is
            // requested from the gateway.
            callback?.Invoke(account, list);
        }

        #endregion

        #endregion

        #region IDatafeedInstruments

        /// <summary>
        /// Gets pointvalue for instrument.
        /// </summary>
        /// <param name="instrument">Instrument to get pointvalue for</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double GetPointValue(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double GetTickSize(IInstrument instrument, double? price)
        {
            return 0;
        }

        #endregion

        #region Events handling


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnEventRaised(object sender, EventArgs e)
        {
            // The socket closed: a connected feed has lost its connection.
            if (sender == socket && ConnectionStatus == DatafeedConnectionStatus.Connected)
            {
                Log("QUAREVIA: the gateway closed the connection", "Connection lost");
                // socket is nulled before the status change, so a repeated close or error for the
                // same socket fails the sender check and ConnectionLost is raised once.
                socket = null;
                ConnectionStatus = DatafeedConnectionStatus.ConnectionLost;
                reconnectRequested?.Invoke(this, EventArgs.Empty);
            }
        }



        #endregion

        #region System string methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetClientVersion()
        {
            // The assembly version goes into the logon as client_version.
            return typeof(QUAREVIADatafeed).Assembly.GetName().Version.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual string GetDefaultPrivateLabel()
        {
            // Virtual so a subclass can supply a label; OnSocketOpened uses it when the private
            // label parameter is null or empty.
            return string.Empty;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetDeviceId()
        {
            // The logon fingerprint: dataGuid as text, or the machine name when dataGuid equals
            // Guid.Empty.
            return dataGuid == Guid.Empty ? Environment.MachineName : dataGuid.ToString();
        }
        #endregion

        #region SocketCallback used for different aspects

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSocketOpened(object sender, EventArgs ev)
        {
            // Runs on the socket's thread once it opens; the reply to this logon releases
            // Connect's wait through HandleLogonResult.
            var privateLabel = GetParameter(PrivateLabelParameter);
            Send(new ClientMsg
            {
                logon = new Logon
                {
                    user_name = GetParameter(UserNameParameter) ?? string.Empty,
                    password = GetParameter(PasswordParameter) ?? string.Empty,
                    private_label = string.IsNullOrEmpty(privateLabel) ? GetDefaultPrivateLabel() : privateLabel,
                    client_app_id = "ValbeZa",
                    client_version = GetClientVersion(),
                    protocol_version_major = (uint)ProtocolVersionMajor.PROTOCOL_VERSION_MAJOR,
                    protocol_version_minor = (uint)ProtocolVersionMinor.PROTOCOL_VERSION_MINOR,
                    fingerprint = GetDeviceId(),
                    operating_system = Environment.OSVersion.ToString(),
                },
            });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSocketError(object sender, SuperSocket.ClientEngine.ErrorEventArgs eventArgs)
        {
            // The message is kept so a failing Connect can report it as its reason; an error
            // without an exception leaves null.
            socketError = eventArgs.Exception?.Message;
            Log("QUAREVIA: socket error: " + socketError, socketError);
            // During Connecting the waiting Connect is woken and fails with this error; afterwards
            // the error is handled like a close.
            if (ConnectionStatus == DatafeedConnectionStatus.Connecting)
                logonEvent.Set();
            else
                OnEventRaised(sender, eventArgs);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSocketDataReceived(object sender, WebSocket4Net.DataReceivedEventArgs args)
        {
            // Frames are handled in the order they come.
            ProcessReceivedData(args.Data);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessReceivedData(object state)
        {
            ServerMsg message;
            try
            {
                // The frame's bytes hold exactly one ServerMsg; protobuf-net reads it from the
                // whole stream.
                using (var stream = new System.IO.MemoryStream((byte[])state))
                    message = ProtoBuf.Serializer.Deserialize<ServerMsg>(stream);
            }
            catch (Exception e)
            {
                // A frame that cannot be parsed is logged and dropped while the connection stays
                // up; a missing resource string falls back to a fixed text.
                Log("QUAREVIA: " + (Properties.Resources.Str_QUAREVIADatafeed_DeserializeMessageFailed ?? "can't read a message") + ": " + e.Message, e.Message);
                return;
            }
            // Handlers run outside the try, so their exceptions are not logged as parse failures.
            HandleServerMessage(message);
        }

        #endregion

        #region logon / logon result handling

        /// <summary>
        /// Handle result of logon process. 
        /// </summary>
        /// <param name="logonResult">LogonResult object passed by QUAREVIA</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleLogonResult(LogonResult logonResult)
        {
            // The base time goes to the converter only on success, before Connect is released and
            // starts sending time-stamped requests.
            if (logonResult.result_code == (uint)LogonResult.ResultCode.SUCCESS)
                QUAREVIAConverter.SetBaseTime(logonResult.base_time);
            // The reply is stored before Set so the woken Connect reads it; a failed reply is
            // stored too and supplies Connect's error text.
            this.logonResult = logonResult;
            logonEvent.Set();
        }

        #endregion

        #region client msg handling

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleServerMessage(ServerMsg servMsg)
        {
            // One ServerMsg can carry many parts; each present part is handled in this fixed
            // order, so a logon result is processed before any data in the same message.
            if (servMsg.logon_result != null)
                HandleLogonResult(servMsg.logon_result);
            if (servMsg.logged_off != null)
                HandleLoggedOff(servMsg.logged_off);
            if (servMsg.ping != null)
                HandlePing(servMsg.ping);
            // A pong clears pendingPingToken only when it answers the last ping sent, so
            // OnPingTimer sees that ping answered; a pong to an older ping changes nothing.
            if (servMsg.pong != null)
                lock (sync)
                    if (servMsg.pong.token == pendingPingToken)
                        pendingPingToken = null;
            foreach (var message in servMsg.user_message)
                HandleUserMessage(message);
            foreach (var report in servMsg.information_report)
                HandleInformationReport(report);
            foreach (var status in servMsg.market_data_subscription_status)
                HandleMarketDataSubscriptionStatus(status);
            foreach (var data in servMsg.real_time_market_data)
                HandleRealTimeMarketData(data);
            foreach (var report in servMsg.time_bar_report)
                HandleTimeBarReport(report);
            foreach (var reject in servMsg.order_request_reject)
                HandleOrderRequestReject(reject);
            foreach (var status in servMsg.order_status)
                HandleOrderStatus(status);
            foreach (var status in servMsg.trade_subscription_status)
                HandleTradeSubscriptionStatus(status);
            foreach (var completion in servMsg.trade_snapshot_completion)
                HandleTradeSnapshotCompletion(completion);
            foreach (var status in servMsg.position_status)
                HandlePositionStatus(status);
            foreach (var status in servMsg.collateral_status)
                HandleCollateralStatus(status);
            foreach (var report in servMsg.time_and_sales_report)
                HandleTimeAndSalesReport(report);
        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnMessageTimer(object sender, MessageTimer timer)
        {
        }
        #endregion
        #region methods handling logon result, ping, logoffs

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleLoggedOff(LoggedOff logoff)
        {
            Log("QUAREVIA: logged off: " + logoff.text_message, logoff.text_message);
            // socket is nulled before the status change, so the close that follows fails
            // OnEventRaised's sender check and ConnectionLost is raised once.
            var current = socket;
            socket = null;
            // A logoff while Connecting or after Disconnect only releases the socket and raises
            // nothing.
            if (ConnectionStatus == DatafeedConnectionStatus.Connected)
            {
                ConnectionStatus = DatafeedConnectionStatus.ConnectionLost;
                reconnectRequested?.Invoke(this, EventArgs.Empty);
            }
            // The socket is closed last, after listeners were told; a null socket is skipped.
            current?.Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandlePing(Ping ping)
        {
            // The gateway's own ping is answered at once with its token and send time plus the
            // local reply time; this is separate from the pings StartPing sends.
            Send(new ClientMsg { pong = new Pong { token = ping.token, ping_utc_time = ping.ping_utc_time, pong_utc_time = QUAREVIAConverter.ToUtcTime(DateTime.UtcNow) } });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleUserMessage(UserMessage message)
        {
            // Gateway text messages are only logged, with their source and subject.
            Log("QUAREVIA: " + message.source + ": " + message.subject + " " + message.text, message.text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleCollateralStatus(CollateralStatus collateralStatus)
        {
            // Statuses for accounts not in the loaded table are ignored.
            var account = GetDatafeedAccount(collateralStatus.account_id);
            if (account == null)
                return;
            // Total margin is reported as UsedMargin and purchasing power as BuyingPower, in one
            // AccountChanged per status.
            accountChanged?.Invoke(this, new DatafeedAccountChangedEventArgs(account.AccountNumber, new[]
            {
                new DatafeedAccountChangedEventArgs.Change(AccountItem.UsedMargin, collateralStatus.total_margin),
                new DatafeedAccountChangedEventArgs.Change(AccountItem.BuyingPower, collateralStatus.purchasing_power),
            }));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleInformationReport(InformationReport report)
        {
            SubmitInformationRequestResult request;
            lock (sync)
            {
                // Reports for unknown or cancelled ids are dropped.
                if (!informationRequests.TryGetValue(report.id, out request))
                    return;
                // Multi-part reports keep the entry until the complete one arrives; a status at or
                // above FAILURE ends it at once.
                if (report.is_report_complete || report.status_code >= (uint)InformationReport.StatusCode.FAILURE)
                    informationRequests.Remove(report.id);
            }
            // Called outside the lock; the handlers take sync themselves where they touch shared
            // tables.
            ProcessInformationReport(request, report);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleCurrencyRatesReport(CurrencyRatesReport report)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleAccountsReport(AccountsReport report)
        {
            // Accounts of every brokerage and sales series are keyed by name; a later account with
            // the same name replaces the earlier entry.
            lock (sync)
                foreach (var account in report.brokerage.SelectMany(b => b.sales_series).SelectMany(s => s.account))
                    accounts[account.name] = account;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleLastStatementBalancesReport(LastStatementBalancesReport report)
        {
            // Each balance of a loaded account raises one AccountChanged with cash, net
            // liquidation and unrealized profit or loss; unknown accounts are skipped.
            foreach (var balance in report.balance)
            {
                var account = GetDatafeedAccount(balance.account_id);
                if (account == null)
                    continue;
                accountChanged?.Invoke(this, new DatafeedAccountChangedEventArgs(account.AccountNumber, new[]
                {
                    new DatafeedAccountChangedEventArgs.Change(AccountItem.CashValue, balance.balance),
                    new DatafeedAccountChangedEventArgs.Change(AccountItem.NetLiquidation, balance.total_value),
                    new DatafeedAccountChangedEventArgs.Change(AccountItem.UnrealizedProfitLoss, balance.upl),
                }));
            }
        }
        #endregion

        #region Datafeed connection lifecycle

        #region Datafeed methods

        #region KEEP


        #region Information report


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessInformationReport(SubmitInformationRequestResult requestResult, InformationReport report)
        {
            var pending = requestResult.Request;
            // LoadAccounts completes on the first report it gets, complete or not, releasing
            // whoever waits on CompletionEvent.
            if (pending.Kind == RequestKind.LoadAccounts)
            {
                if (report.accounts_report != null)
                    HandleAccountsReport(report.accounts_report);
                pending.CompletionEvent.Set();
                return;
            }
            // Historical orders arrive in parts; each part's statuses are added to the waiting
            // list, and the final or failing report releases GetClosedOrders.
            if (pending.Kind == RequestKind.GetHistoricalOrders)
            {
                if (report.historical_orders_report != null)
                {
                    // Their contract metadata is cached first, so ToRecoveredOrder can name the
                    // instruments.
                    HandleHistoricalOrdersReport(report.historical_orders_report);
                    lock (sync)
                        ((List<OrderStatus>)pending.Response).AddRange(report.historical_orders_report.order_status);
                }
                if (report.is_report_complete || report.status_code >= (uint)InformationReport.StatusCode.FAILURE)
                    pending.CompletionEvent.Set();
                return;
            }
            // Balances have no waiter; the report is only applied.
            if (pending.Kind == RequestKind.LoadBalances)
            {
                if (report.last_statement_balances_report != null)
                    HandleLastStatementBalancesReport(report.last_statement_balances_report);
                return;
            }
            // Every other kind is a symbol resolution; a failing report, or one without resolution
            // data, fails the parked request according to its kind.
            if (report.status_code >= (uint)InformationReport.StatusCode.FAILURE || report.symbol_resolution_report == null)
            {
                var reason = (Properties.Resources.Str_QUAREVIADatafeed_ContractMetadataNotFound ?? "No contract for") + " " + GetSymbol(pending.Instrument) + ": " + report.text_message;
                Log("QUAREVIA: " + reason, reason);
                // History and ticks callers are failed, a waiting order is raised as Rejected, and
                // a Level 1 resolution is only logged.
                if (pending.Kind == RequestKind.GetHistory)
                    FailHistoryRequest((DatafeedHistoryRequestInfo)pending.State, new ConnectorException(reason));
                else if (pending.Kind == RequestKind.SubmitOrder)
                    RaiseOrderChanged(ToOrderState((ITradingOrder)pending.State), OrderState.Rejected, null, reason);
                else if (pending.Kind == RequestKind.GetTicks)
                    FailTicksRequest((DatafeedTicksRequestInfo)pending.State, new ConnectorException(reason));
                return;
            }
            var metadata = report.symbol_resolution_report.contract_metadata;
            // The metadata is cached by contract id and by the gateway's contract symbol, then
            // again under the symbol that was asked, so GetContractMetadata finds it even when the
            // two symbols differ.
            OnContractMetadataReceived(metadata, false);
            lock (sync)
                metadataBySymbol[GetSymbol(pending.Instrument)] = metadata;
            // Each kind resumes where it stopped: bars are requested, Level 1 subscribes if still
            // wanted, a parked order is sent, and ticks are requested.
            if (pending.Kind == RequestKind.GetHistory)
                HandleHistoryReport(requestResult, report);
            else if (pending.Kind == RequestKind.Level1Subscribe)
            {
                // Its users may all have left while the symbol was being resolved.
                bool wanted;
                lock (sync)
                    wanted = level1Instruments.ContainsKey(GetSymbol(pending.Instrument));
                if (wanted)
                    SubscribeMarketData(pending.Instrument, metadata);
            }
            else if (pending.Kind == RequestKind.SubmitOrder)
                SendOrderRequest((ITradingOrder)pending.State, metadata, false);
            else if (pending.Kind == RequestKind.GetTicks)
                HandleTicksReport(requestResult, report);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleMarketDataSubscriptionStatus(MarketDataSubscriptionStatus status)
        {
            // Failures are logged with the contract id; other statuses are ignored.
            if (status.status_code >= (uint)InformationReport.StatusCode.FAILURE)
                Log("QUAREVIA: market data subscription of contract " + status.contract_id + " failed: " + status.text_message, status.text_message);
        }
        #endregion
        #endregion

        #region Logoff

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleRealTimeMarketData(RealTimeMarketData realTimeMarketData)
        {
            Level1QuoteSubscription subscription;
            ContractMetadata metadata;
            PersistentLevel1Quote previous;
            lock (sync)
            {
                // Data for a contract without a subscription entry or cached metadata is dropped.
                if (!level1Subscriptions.TryGetValue(realTimeMarketData.contract_id, out subscription) || !metadataById.TryGetValue(realTimeMarketData.contract_id, out metadata))
                    return;
                // The previous quote seeds ask, bid and last, so a message carrying only some of
                // them keeps the others.
                lastQuotes.TryGetValue(realTimeMarketData.contract_id, out previous);
            }
            double ask = previous?.AskPrice ?? 0, bid = previous?.BidPrice ?? 0, last = previous?.LastPrice ?? 0;
            // Volume counts only the trades in this message.
            long volume = 0;
            // Time starts at now and ends as the last quote's time in the message.
            var time = DateTime.UtcNow;
            // Example: previous ask 101, bid 100, last 100; a message with a best bid of 100.5 and
            // a trade at 101 of 3 lots gives ask 101, bid 100.5, last 101, volume 3.
            foreach (var quote in realTimeMarketData.quote)
            {
                var price = QUAREVIAConverter.ToPrice(quote.price, metadata);
                time = QUAREVIAConverter.ToDateTime(quote.quote_utc_time);
                switch ((Quote.Type)quote.type)
                {
                    case Quote.Type.TRADE:
                        last = price;
                        volume += (long)quote.volume;
                        break;
                    case Quote.Type.BESTBID:
                    case Quote.Type.BID:
                        bid = price;
                        break;
                    case Quote.Type.BESTASK:
                    case Quote.Type.ASK:
                        ask = price;
                        break;
                }
            }
            // Ask and bid sizes are passed as 0.
            var level1 = new PersistentLevel1Quote(subscription.Quote.Instrument, ask, bid, last, 0, 0, volume, time);
            // Stored before raising, so the next message for the contract starts from this quote.
            lock (sync)
                lastQuotes[realTimeMarketData.contract_id] = level1;
            RaiseNewQuote(level1);
            // Time and sales and Level 2 are raised from the same message after the quote.
            RaiseTimeSalesAndLevel2(subscription.Quote.Instrument, realTimeMarketData, metadata);
        }

        #endregion

        #region KEEP


        #region Market Data Subscription


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RaiseNewQuote(ValbeZa.Plugins.Level1Quote quote)
        {
            // A quote not already a PersistentLevel1Quote is passed through
            // PersistentLevel1Quote's constructor first.
            newQuote?.Invoke(this, new Level1QuoteEventArgs(quote as PersistentLevel1Quote ?? new PersistentLevel1Quote(quote)));
        }
        #endregion

        #region Trade Subscription

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleTradeSubscriptionStatus(TradeSubscriptionStatus trade_status)
        {
            // Failures are logged with the subscription id; other statuses are ignored.
            if (trade_status.status_code >= (uint)TradeSubscriptionStatus.StatusCode.FAILURE)
                Log("QUAREVIA: trade subscription " + trade_status.id + " failed: " + trade_status.text_message, trade_status.text_message);
        }
        #endregion
        #endregion

        #region Trade subscription and order status methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleSubmitInformationRequestResult(SubmitInformationRequestResult result)
        {

        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleOrderRequestReject(OrderRequestReject orderReqReject)
        {
            TradingOrderState order;
            lock (sync)
                if (!orderRequests.TryGetValue(orderReqReject.request_id, out order))
                    return;
            Log("QUAREVIA: order request " + orderReqReject.request_id + " rejected: " + orderReqReject.text_message, orderReqReject.text_message);
            // The reject's text reaches the order as its message.
            RaiseOrderChanged(order, OrderState.Rejected, null, orderReqReject.text_message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleHistoricalOrdersReport(HistoricalOrdersReport report)
        {
            // The orders' contracts, so that they name their instruments.
            foreach (var status in report.order_status)
                if (status.contract_metadata.Count > 0)
                    StoreContractMetadata(status.contract_metadata);
        }
        #endregion
        #region KEEP


        #region Order Status
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleOrderStatus(OrderStatus order)
        {
            // Metadata carried by the status is cached first, so ToRecoveredOrder can name the
            // instrument.
            if (order.contract_metadata.Count > 0)
                StoreContractMetadata(order.contract_metadata);
            ProcessOrderStatus(order);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProcessOrderStatus(OrderStatus status)
        {
            TradingOrderState order;
            bool known;
            lock (sync)
            {
                // known is read before the store, to tell an order's first status from later ones.
                known = orderStatuses.ContainsKey(status.order_id);
                orderStatuses[status.order_id] = status;
                // Orders sent from here are found by client id, the order's Id as text, under
                // which SendOrder recorded them.
                ordersByClientId.TryGetValue(status.order.cl_order_id, out order);
            }
            if (order == null)
            {
                // An order placed elsewhere: new to the trading manager first, then changed by its order number.
                if (!known)
                    RaiseNewOrder(status);
                else
                    orderChanged?.Invoke(this, CreateOrderChangedEventArgs(status, status.transaction_status.LastOrDefault(), status.contract_metadata.FirstOrDefault()));
                return;
            }
            var state = ToOrderState(status);
            // The order number is passed only when it differs from the one the order holds, null
            // otherwise; the message is the last transaction's text.
            RaiseOrderChanged(order, state, order.OrderNumber == status.order_id ? null : status.order_id, status.transaction_status.Select(t => t.text_message).LastOrDefault(), status);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static OrderState ToOrderState(OrderStatus status)
        {
            OrderState state;
            switch ((shared_1.OrderStatus.Status)status.status)
            {
                case shared_1.OrderStatus.Status.IN_TRANSIT: state = OrderState.PendingSubmit; break;
                case shared_1.OrderStatus.Status.REJECTED: state = OrderState.Rejected; break;
                case shared_1.OrderStatus.Status.IN_CANCEL: state = OrderState.PendingCancel; break;
                case shared_1.OrderStatus.Status.IN_MODIFY: state = OrderState.PendingReplace; break;
                case shared_1.OrderStatus.Status.CANCELLED:
                case shared_1.OrderStatus.Status.EXPIRED: state = OrderState.Cancelled; break;
                case shared_1.OrderStatus.Status.FILLED: state = OrderState.Filled; break;
                // The remaining statuses become PartFilled once anything is filled. Example:
                // fill_qty 2 of 5 gives PartFilled, 0 gives Working.
                default: state = status.fill_qty > 0 ? OrderState.PartFilled : OrderState.Working; break;
            }
            return state;
        }
        #endregion

        #region Trade snapshot
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleTradeSnapshotCompletion(TradeSnapshotCompletion report)
        {
            Log("QUAREVIA: trade snapshot " + report.subscription_id + " complete", null);
        }
        #endregion
        #endregion
        #region New order

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RaiseNewOrder(OrderStatus orderStatus)
        {
            // Orders whose instrument cannot be named are not announced; CreateOrderState returns
            // null for them.
            var state = CreateOrderState(orderStatus);
            if (state != null)
                newOrder?.Invoke(this, new DatafeedOrderEventArgs(state));
        }

        #endregion

        #region Order state conversion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TradingOrderState CreateOrderState(OrderStatus status)
        {
            var recovered = ToRecoveredOrder(status);
            if (recovered.Instrument == null)
                return null;
            var state = new TradingOrderState();
            TradingOrderState.Copy(recovered, state);
            return state;
        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private OrderChangedEventArgs CreateOrderChangedEventArgs(OrderStatus status, TransactionStatus transactionStatus, ContractMetadata contractMetadata)
        {
            // The order as recovered from its status (its prices in the contract's scale).
            var recovered = ToRecoveredOrder(status);
            return new OrderChangedEventArgs
            {
                OrderNumber = status.order_id,
                LastChange = recovered.LastChange,
                OrderState = recovered.State,
                OrderType = recovered.Type,
                Price = recovered.Price,
                StopPrice = recovered.StopPrice,
                Quantity = recovered.Quantity,
                FilledQuantity = recovered.FilledQuantity,
                IsAccumulatedFilledQuantity = true,
                FilledPrice = recovered.AvgFillPrice,
                DatafeedMessage = transactionStatus?.text_message,
            };
        }
        #endregion
        #region positions

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandlePositionStatus(PositionStatus posStatus)
        {
            // Metadata first, so CreateDatafeedPosition can name the instrument.
            if (posStatus.contract_metadata != null)
                StoreContractMetadata(new[] { posStatus.contract_metadata });
            UpdatePosition(posStatus);
            // RaisePositionChanged reads back the stored entry, so the event reports what
            // UpdatePosition stored.
            RaisePositionChanged(posStatus);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdatePosition(PositionStatus status)
        {
            var position = CreateDatafeedPosition(status);
            if (position == null)
                return;
            lock (sync)
                positions[status.account_id + "/" + status.contract_id] = position;
        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RaisePositionChanged(PositionStatus positionStatus)
        {
            DatafeedPosition position;
            lock (sync)
                if (!positions.TryGetValue(positionStatus.account_id + "/" + positionStatus.contract_id, out position))
                    return;
            positionChanged?.Invoke(this, new DatafeedPositionEventArgs(new DatafeedPosition(position)));
        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DatafeedPosition CreateDatafeedPosition(PositionStatus positionStatus)
        {
            ContractMetadata metadata;
            lock (sync)
                metadataById.TryGetValue(positionStatus.contract_id, out metadata);
            // The subscribed instrument wins; otherwise one is taken from the metadata.
            var instrument = GetInstrumentByContractId(positionStatus.contract_id) ?? (metadata == null ? null : GetInstrumentByMetadata(metadata));
            var account = GetDatafeedAccount(positionStatus.account_id);
            // Positions of unknown accounts or contracts are not stored.
            if (instrument == null || account == null)
                return null;
            // Example: open positions of 2 at 100 and 3 at 105 give quantity 5 and price (200 +
            // 315) / 5 = 103.
            var quantity = (int)positionStatus.open_position.Sum(p => (long)p.qty);
            // The open positions' average price, weighted by their quantities.
            var price = quantity == 0 ? 0 : positionStatus.open_position.Sum(p => p.qty * p.price_correct) / quantity;
            // The last change is the latest trade time among the open positions; with none it is
            // now.
            var lastChange = positionStatus.open_position.Select(p => QUAREVIAConverter.ToDateTime(p.trade_utc_time)).DefaultIfEmpty(DateTime.UtcNow).Max();
            // Zero quantity is Flat whatever the short flag says.
            var type = quantity == 0 ? PositionType.Flat : positionStatus.is_short_open_position ? PositionType.Short : PositionType.Long;
            return new DatafeedPosition(instrument as Instrument, type, lastChange, quantity, price, account.AccountNumber);
        }

        #endregion
        #region helpers

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DatafeedAccount GetDatafeedAccount(int accountId)
        {
            // Accounts are keyed by name, so lookup by numeric id scans them; null when none
            // matches.
            lock (sync)
                return accounts.Values.Where(a => a.account_id == accountId).Select(a => new DatafeedAccount { AccountNumber = a.name, BrokerId = a.brokerage_account_id }).FirstOrDefault();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int GetAccountId(IAccount account)
        {
            lock (sync)
            {
                WebAPI_1.Account found;
                // A null name is looked up as the empty string.
                if (account != null && accounts.TryGetValue(account.Name ?? string.Empty, out found))
                    return found.account_id;
                // A null or unknown account falls back to the first id the table enumerates, 0
                // when no account is loaded.
                return accounts.Values.Select(a => a.account_id).FirstOrDefault();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetSymbol(IInstrument instrument)
        {
            // Every symbol-keyed table uses the instrument's Symbol as it stands.
            return instrument.Symbol;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsInstrumentSupported(IInstrument instrument)
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private IInstrument GetInstrumentByContractId(uint contractId)
        {
            lock (sync)
                return level1Subscriptions.TryGetValue(contractId, out var subscription) ? subscription.Quote.Instrument : null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private IInstrument GetInstrumentByMetadata(ContractMetadata metadata)
        {
            lock (sync)
                if (level1Instruments.TryGetValue(metadata.contract_symbol, out var instrument))
                    return instrument;
            return new Instrument(Core) { Symbol = metadata.contract_symbol, Name = metadata.contract_symbol };
        }
        #endregion
        #endregion

        #region Instruments providing

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ContractMetadata GetContractMetadata(IInstrument instrument)
        {
            lock (sync)
                return metadataBySymbol.TryGetValue(GetSymbol(instrument), out var metadata) ? metadata : null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnInstrumentChanged(object sender, InstrumentChangedEventArgs e)
        {

        }
        #endregion

        #region pings


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StartPing()
        {
            // A ping at half the gateway's inactivity time-out keeps the connection from going idle past it.
            var timeout = logonResult?.inactivity_timeout ?? 0;
            // Example: inactivity_timeout 30 gives 30 * 1000 / 2 = 15000 ms; 0 or a missing logon
            // result uses DefaultPingInterval.
            var interval = timeout > 0 ? (int)timeout * 1000 / 2 : DefaultPingInterval;
            int generation;
            lock (sync)
            {
                // Each start clears the pending token and bumps the generation, so timers left
                // from an earlier connection stop at their next tick.
                pendingPingToken = null;
                generation = ++pingGeneration;
            }
            // TickOnce fires once; OnPingTimer schedules the next tick itself with the same
            // generation as state.
            Core.TimerService.TickOnce(interval, OnPingTimer, generation);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StopPing()
        {
            // A timer of an older generation ends without pinging.
            lock (sync)
                ++pingGeneration;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPingTimer(ITimerService sender, int number, object state)
        {
            string unanswered;
            lock (sync)
            {
                // A stale generation or a feed no longer Connected ends the timer chain.
                if ((int)state != pingGeneration || ConnectionStatus != DatafeedConnectionStatus.Connected)
                    return;
                // A token still pending means the ping sent one interval ago got no pong.
                unanswered = pendingPingToken;
            }
            if (unanswered != null)
            {
                // The last ping got no pong in a whole interval: the connection is lost.
                Log("QUAREVIA: no pong for ping " + unanswered, "Connection lost");
                // The chain is stopped and socket nulled before the status change, so the socket's
                // close does not raise ConnectionLost a second time.
                StopPing();
                var current = socket;
                socket = null;
                ConnectionStatus = DatafeedConnectionStatus.ConnectionLost;
                reconnectRequested?.Invoke(this, EventArgs.Empty);
                current?.Close();
                return;
            }
            try
            {
                SendPing();
            }
            catch (Exception e)
            {
                // A send failure is logged and no further tick is scheduled.
                Log("QUAREVIA: ping failed: " + e.Message, e.Message);
                return;
            }
            // The next tick keeps the same interval and generation.
            sender.TickOnce(number, OnPingTimer, state);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SendPing()
        {
            // Request ids double as ping tokens; the token is stored before sending so an early
            // pong can match it.
            var token = GetNextRequestId().ToString();
            lock (sync)
                pendingPingToken = token;
            Send(new ClientMsg { ping = new Ping { token = token, ping_utc_time = QUAREVIAConverter.ToUtcTime(DateTime.UtcNow) } });
        }

        #endregion
        #region connection restoring aspects

        #region status methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetConnected()
        {
            ConnectionStatus = DatafeedConnectionStatus.Connected;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetDisconnected()
        {
            // The generation bump stops any pending ping tick.
            StopPing();
            var current = socket;
            socket = null;
            if (current != null)
            {
                // Handlers are detached before the close, so closing this socket runs none of
                // them.
                current.Opened -= OnSocketOpened;
                current.Error -= OnSocketError;
                current.Closed -= OnEventRaised;
                current.DataReceived -= OnSocketDataReceived;
                if (current.State == WebSocketState.Open || current.State == WebSocketState.Connecting)
                    current.Close();
            }
            // Request, quote, position and order-status tables are cleared without invoking
            // pending callbacks; the symbol sets, level1Instruments, metadata and accounts are
            // kept for the next connection.
            lock (sync)
            {
                informationRequests.Clear();
                historyRequests.Clear();
                level1Subscriptions.Clear();
                lastQuotes.Clear();
                positions.Clear();
                orderStatuses.Clear();
            }
            ConnectionStatus = DatafeedConnectionStatus.Disconnected;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnConnectionStatusChanged(DatafeedConnectionStatus oldStatus, DatafeedConnectionStatus newStatus)
        {
            // Old and new status are not passed on; handlers read ConnectionStatus.
            connectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
        #endregion

        #region ContractMetadata

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateInstrumentMetadata(IInstrument instrument, ContractMetadata metadata)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyContractMetadata(ContractMetadata metadata, IInstrument instrument)
        {

        }
        #endregion
        #region History and TS subscription aspects
        #region Handle Instruments Receival

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleInstrumentsReceived(object x)
        {
        }
        #endregion

        #region KEEP
        #region TS

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResolveInstruments(IList<InstrumentWithSaveProperties> instruments)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StoreContractMetadata(IEnumerable<ContractMetadata> metadataList)
        {
            lock (sync)
                foreach (var metadata in metadataList)
                {
                    // A later metadata for the same id or symbol replaces the earlier.
                    metadataById[metadata.contract_id] = metadata;
                    metadataBySymbol[metadata.contract_symbol] = metadata;
                }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private uint GetNextRequestId()
        {
            // Pre-increment under sync gives each caller a distinct id; the one counter serves
            // information, bar, order, subscription and ping requests alike.
            lock (sync)
                return ++lastRequestId;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetRequestKindName(int kind)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RequestSymbolResolution(IInstrument instrument, RequestKind requestType, object requestData)
        {
            // The id is set and the request registered before sending, so the reply always finds
            // it; State carries what the resuming step needs: history info, an order, ticks info,
            // or null.
            var request = CreateSymbolResolutionRequest(instrument);
            request.id = GetNextRequestId();
            lock (sync)
                informationRequests[request.id] = new SubmitInformationRequestResult(request.id, new PendingRequest { Instrument = instrument, Kind = requestType, State = requestData });
            var message = new ClientMsg();
            message.information_request.Add(request);
            Send(message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RequestTicks(IInstrument instrument, object state)
        {
            // The state is the ticks request; an unknown contract is resolved first.
            var metadata = GetContractMetadata(instrument);
            if (metadata == null)
                RequestSymbolResolution(instrument, RequestKind.GetTicks, state);
            else
                RequestTicksHistory((DatafeedTicksRequestInfo)state, metadata, false);
        }
        #endregion

        #region ASKBID

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private  void RequestAskBid(IInstrument instrument, object requestData)
        {
            // The bid and ask come with the trades of a time and sales request; its ticks request
            // carries the history they fill.
            RequestTicks(instrument, requestData);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private InformationRequest CreateSymbolResolutionRequest(IInstrument instrument)
        {
            // The request's id is left for the caller to set.
            return new InformationRequest { symbol_resolution_request = new SymbolResolutionRequest { symbol = GetSymbol(instrument) } };
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnContractMetadataReceived(ContractMetadata metadata, bool reloadInstrument)
        {
            // Caches the metadata by contract id and by contract symbol.
            StoreContractMetadata(new[] { metadata });
        }
        #endregion
        #endregion

        #endregion

        #region Level 1 subscription methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResubscribeLevel1()
        {

        }
        #endregion

        #region Trade subscription

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SubscribeTrades()
        {
            // One subscription for all authorized accounts; its scopes ask for orders, positions
            // and collateral, the reports HandleOrderStatus, HandlePositionStatus and
            // HandleCollateralStatus process.
            var subscription = new TradeSubscription { id = GetNextRequestId(), publication_type = (uint)TradeSubscription.PublicationType.ALL_AUTHORIZED, subscribe = true };
            subscription.subscription_scope.AddRange(new[] { (uint)TradeSubscription.SubscriptionScope.ORDERS, (uint)TradeSubscription.SubscriptionScope.POSITIONS, (uint)TradeSubscription.SubscriptionScope.COLLATERAL });
            // The id is kept so UnsubscribeTrades cancels this same subscription.
            tradeSubscriptionId = subscription.id;
            var message = new ClientMsg();
            message.trade_subscription.Add(subscription);
            Send(message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UnsubscribeTrades()
        {
            var message = new ClientMsg();
            message.trade_subscription.Add(new TradeSubscription { id = tradeSubscriptionId, subscribe = false });
            Send(message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RequestTradeSnapshot()
        {
            // The accounts' last statement balances; the trade subscription brings positions and collateral.
            var id = GetNextRequestId();
            // LoadBalances has no waiter; its report only raises AccountChanged.
            lock (sync)
                informationRequests[id] = new SubmitInformationRequestResult(id, new PendingRequest { Kind = RequestKind.LoadBalances });
            var message = new ClientMsg();
            message.information_request.Add(new InformationRequest { id = id, last_statement_balances_request = new LastStatementBalancesRequest() });
            Send(message);
        }
        #endregion

        #region Market data subscription

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResubscribeMarketData()
        {
            List<Instrument> instruments;
            // The values are copied under the lock because SubscribeContract writes
            // level1Instruments while the loop runs.
            lock (sync)
                instruments = level1Instruments.Values.ToList();
            foreach (var instrument in instruments)
                SubscribeContract(instrument);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UnsubscribeMarketData()
        {
            // Level 0 ends each subscribed contract's market data.
            var message = new ClientMsg();
            lock (sync)
                foreach (var contractId in level1Subscriptions.Keys)
                    message.market_data_subscription.Add(new MarketDataSubscription { contract_id = contractId, level = 0, request_id = ++lastRequestId });
            // No message is sent when nothing is subscribed; the subscription entries are cleared
            // later by SetDisconnected.
            if (message.market_data_subscription.Count > 0)
                Send(message);
        }
        #endregion

        #region Order request

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SendOrderRequest(ITradingOrder order, ContractMetadata metadata, bool cancelLimitPrice)
        {
            Order.OrderType type;
            switch (order.Type)
            {
                // Any other platform order type is sent as market.
                case OrderType.Limit: type = Order.OrderType.LMT; break;
                case OrderType.Stop: type = Order.OrderType.STP; break;
                case OrderType.StopLimit: type = Order.OrderType.STL; break;
                default: type = Order.OrderType.MKT; break;
            }
            var request = new OrderRequest
            {
                request_id = GetNextRequestId(),
                new_order = new NewOrder
                {
                    order = new Order
                    {
                        account_id = GetAccountId(order.Account), contract_id = metadata.contract_id, cl_order_id = order.Id.ToString(),
                        order_type = (uint)type, duration = (uint)(order.Tif == ValbeZa.Plugins.TimeInForce.Gtc ? Order.Duration.GTC : Order.Duration.DAY),
                        side = (uint)(order.OrderDirection == OrderDirection.Buy ? Order.Side.BUY : Order.Side.SELL), qty = (uint)order.Quantity, is_manual = true,
                        when_utc_time = QUAREVIAConverter.ToUtcTime(DateTime.UtcNow),
                    },
                },
            };
            // Only limit and stop-limit orders carry a limit price and only stop and stop-limit a
            // stop price, both in the contract's integer scale; cancelLimitPrice sends 0 as the
            // limit.
            if (type == Order.OrderType.LMT || type == Order.OrderType.STL)
                request.new_order.order.limit_price = cancelLimitPrice ? 0 : (long)Math.Round(order.Price / metadata.correct_price_scale);
            if (type == Order.OrderType.STP || type == Order.OrderType.STL)
                request.new_order.order.stop_price = (long)Math.Round(order.StopPrice / metadata.correct_price_scale);
            SendOrder(request, ToOrderState(order));
        }
        #endregion

        #region SubmitOrder

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SendOrder(OrderRequest orderRequest, TradingOrderState orderState)
        {
            lock (sync)
            {
                // Recorded before sending so a reject or status handled on the socket thread finds
                // the order: by request id for rejects, by client id for statuses.
                orderRequests[orderRequest.request_id] = orderState;
                ordersByClientId[orderState.Id.ToString()] = orderState;
            }
            var message = new ClientMsg();
            message.order_request.Add(orderRequest);
            Send(message);

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TradingOrderState GetOrderState(uint contractId)
        {
            return null;
        }
        #endregion
        #region KEEP


        #region ResendOpenOrders

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private async void ResendOpenOrders()
        {

        }

        #endregion ResendOpenOrders
        #endregion

        #region GetHistoryAsync methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RequestHistory(DatafeedHistoryRequestInfo request, ContractMetadata metadata)
        {
            // The root time frame decides the unit and count sent.
            var timeFrame = request.Request.TimeFrame.RootTimeFrame;
            TimeBarParameters.BarUnit unit;
            // A value below 1 is raised to 1.
            var count = (uint)Math.Max(1, timeFrame.Value);
            switch (timeFrame.Periodicity)
            {
                case DatafeedHistoryPeriodicity.Month: unit = TimeBarParameters.BarUnit.MONTH; break;
                case DatafeedHistoryPeriodicity.Week: unit = TimeBarParameters.BarUnit.WEEK; break;
                case DatafeedHistoryPeriodicity.Day: unit = TimeBarParameters.BarUnit.DAY; break;
                case DatafeedHistoryPeriodicity.Hour: unit = TimeBarParameters.BarUnit.HOUR; break;
                // Every other periodicity is sent in whole minutes. Example: a 5-minute frame
                // gives MIN x5 and a 90-second one MIN x1.
                default:
                    unit = TimeBarParameters.BarUnit.MIN;
                    count = (uint)Math.Max(1, timeFrame.GetSeconds() / 60);
                    break;
            }
            var id = GetNextRequestId();
            var data = new LiveContractDetailsData(request);
            // The bar store collects bars across partial reports.
            data.SetBarStore(new BarStore(request.Request.Instrument, request.Request.TimeFrame));
            // Registered before sending so the first report finds it.
            lock (sync)
                historyRequests[id] = data;
            LogHistoryRequest(request, unit + " x" + count);
            var message = new ClientMsg();
            message.time_bar_request.Add(new TimeBarRequest
            {
                request_id = id,
                request_type = (uint)TimeBarRequest.RequestType.GET,
                time_bar_parameters = new TimeBarParameters
                {
                    contract_id = metadata.contract_id,
                    bar_unit = (uint)unit,
                    units_number = count,
                    from_utc_time = QUAREVIAConverter.ToUtcTime(request.Request.FromDate),
                    to_utc_time = QUAREVIAConverter.ToUtcTime(request.Request.ToDate),
                },
            });
            Send(message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleHistoryReport(SubmitInformationRequestResult submitRequestResult, InformationReport report)
        {
            // The history request's contract is resolved: its bars are asked for.
            RequestHistory((DatafeedHistoryRequestInfo)submitRequestResult.Request.State, report.symbol_resolution_report.contract_metadata);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleTimeBarReport(TimeBarReport barData)
        {
            LiveContractDetailsData data;
            ContractMetadata metadata;
            lock (sync)
            {
                // Unknown or cancelled ids are ignored.
                if (!historyRequests.TryGetValue(barData.request_id, out data))
                    return;
                // The metadata is read under the lock, for ToPrice below.
                metadata = GetContractMetadata(((DatafeedHistoryRequestInfo)data.GetRequestInfo()).Request.Instrument);
                // The entry ends with the complete or failing report.
                if (barData.is_report_complete || barData.status_code >= (uint)TimeBarReport.StatusCode.FAILURE)
                    historyRequests.Remove(barData.request_id);
            }
            var request = (DatafeedHistoryRequestInfo)data.GetRequestInfo();
            if (barData.status_code >= (uint)TimeBarReport.StatusCode.FAILURE)
            {
                // A failure discards any bars received so far.
                FailHistoryRequest(request, new ConnectorException(barData.text_message));
                return;
            }
            var store = data.GetBarStore();
            // Bars from each part are appended; the callback fires only with the complete report.
            foreach (var bar in barData.time_bar)
                store.Add(new Bar(QUAREVIAConverter.ToDateTime(bar.bar_utc_time), QUAREVIAConverter.ToPrice(bar.open_price, metadata), QUAREVIAConverter.ToPrice(bar.high_price, metadata),
                    QUAREVIAConverter.ToPrice(bar.low_price, metadata), QUAREVIAConverter.ToPrice(bar.close_price, metadata), (long)bar.volume));
            if (barData.is_report_complete)
                CompleteHistoryRequest(request, store);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FailHistoryRequest(DatafeedHistoryRequestInfo request, Exception ex)
        {
            // ConnectorException's ErrorText is preferred over Message.
            var reason = (ex as ConnectorException)?.ErrorText ?? ex.Message;
            Log("QUAREVIA: history request " + request.RequestId + " failed: " + reason, reason);
            // A failure reaches the history manager as its error code (DATAFEED_ERROR) in the id, with no bars: the range stays unloaded.
            request.Callback?.Invoke(this, -4, request.Request, null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LogHistoryRequest(DatafeedHistoryRequestInfo request, string bars)
        {
            Log("QUAREVIA: history request " + request.RequestId + " " + GetSymbol(request.Request.Instrument) + " " + bars + " " + request.Request.FromDate.ToString("u") + " - " + request.Request.ToDate.ToString("u"), null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CompleteHistoryRequest(DatafeedHistoryRequestInfo request, IBarStore result)
        {
            // Success passes the request's own id and the filled store.
            request.Callback?.Invoke(this, request.RequestId, request.Request, result);
        }

        #endregion



        #region GetTicsAsync methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RequestTicksHistory(DatafeedTicksRequestInfo request, ContractMetadata metadata, bool isMetadataUpdated)
        {
            // The ticks data collects trades across partial reports.
            var id = GetNextRequestId();
            var data = new LiveContractDetailsData(request);
            data.SetTicksData(new DatafeedTicksData(request.Instrument as Instrument));
            // A bid and ask history request asks for the best bid and ask besides the trades.
            var askBid = request.UserInfo as AskBidHistoryData;
            data.SetAskBidHistoryData(askBid);
            // Registered before sending so the first report finds it.
            lock (sync)
                historyRequests[id] = data;
            LogTicksRequest(request, askBid == null ? "trades" : "trades, bid and ask");
            var message = new ClientMsg();
            message.time_and_sales_request.Add(new TimeAndSalesRequest
            {
                request_id = id,
                request_type = (uint)TimeAndSalesRequest.RequestType.GET,
                time_and_sales_parameters = new TimeAndSalesParameters
                {
                    contract_id = metadata.contract_id,
                    level = (uint)(askBid == null ? TimeAndSalesParameters.Level.TRADES : TimeAndSalesParameters.Level.TRADES_BBA_VOLUMES),
                    from_utc_time = QUAREVIAConverter.ToUtcTime(request.StartDate),
                    to_utc_time = QUAREVIAConverter.ToUtcTime(request.EndDate),
                },
            });
            Send(message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleTicksReport(SubmitInformationRequestResult submitRequestResult, InformationReport report)
        {
            // The ticks (or bid and ask) request's contract is resolved: its time and sales are asked for.
            RequestTicksHistory((DatafeedTicksRequestInfo)submitRequestResult.Request.State, report.symbol_resolution_report.contract_metadata, true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleTimeAndSalesReport(TimeAndSalesReport tsReport)
        {
            LiveContractDetailsData data;
            lock (sync)
            {
                // Bar requests share historyRequests; an entry without ticks data is not a ticks
                // request and is ignored.
                if (!historyRequests.TryGetValue(tsReport.request_id, out data) || data.GetTicksData() == null)
                    return;
                // The entry ends with the complete or failing report.
                if (tsReport.is_report_complete || tsReport.result_code >= (uint)TimeAndSalesReport.ResultCode.FAILURE)
                    historyRequests.Remove(tsReport.request_id);
            }
            var request = (DatafeedTicksRequestInfo)data.GetRequestInfo();
            if (tsReport.result_code >= (uint)TimeAndSalesReport.ResultCode.FAILURE)
            {
                FailTicksRequest(request, new ConnectorException(tsReport.text_message));
                return;
            }
            // Each report fills a fresh collector, which is then added to the request's ticks
            // data.
            var ticks = new TickCollector();
            if (data.GetAskBidHistoryData() != null)
                AppendQuotes(tsReport, request, ticks);
            else
                AppendTicks(tsReport, request, ticks);
            data.GetTicksData().AddRange(ticks);
            if (tsReport.is_report_complete)
                CompleteTicksRequest(request, data.GetTicksData());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendTicks(TimeAndSalesReport tsReport, DatafeedTicksRequestInfo request, TickCollector ticks)
        {
            var metadata = GetContractMetadata(request.Instrument);
            // Only trades become ticks; bid and ask entries are skipped.
            foreach (var quote in tsReport.quote.Where(q => q.type == (uint)Quote.Type.TRADE))
                ticks.Add(new DatafeedTickData(QUAREVIAConverter.ToDateTime(quote.quote_utc_time), QUAREVIAConverter.ToPrice(quote.price, metadata), (long)quote.volume));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AppendQuotes(TimeAndSalesReport tsReport, DatafeedTicksRequestInfo request, TickCollector ticks)
        {
            // Each best bid or ask goes to the history's quotes; each trade, with the bid and ask then
            // in force, to the ticks and to the history's trades, on the ask side at or above the ask,
            // on the bid side at or below the bid.
            var metadata = GetContractMetadata(request.Instrument);
            var history = (AskBidHistoryData)request.UserInfo;
            // Starting from the last stored quote carries bid and ask across partial reports.
            var last = history.Quotes.LastOrDefault();
            double ask = last?.AskPrice ?? 0, bid = last?.BidPrice ?? 0;
            int askSize = last?.AskSize ?? 0, bidSize = last?.BidSize ?? 0;
            foreach (var quote in tsReport.quote)
            {
                var time = QUAREVIAConverter.ToDateTime(quote.quote_utc_time);
                var price = QUAREVIAConverter.ToPrice(quote.price, metadata);
                switch ((Quote.Type)quote.type)
                {
                    case Quote.Type.TRADE:
                        ticks.Add(new DatafeedTickDataEx(time, price, (long)quote.volume, ask, askSize, bid, bidSize));
                        // Example: with ask 101 and bid 100, a trade at 101 is Ask, at 100 Bid, at
                        // 100.5 Last; while ask and bid are still 0, every trade is Last.
                        var side = ask > 0 && price >= ask ? PriceKind.Ask : bid > 0 && price <= bid ? PriceKind.Bid : PriceKind.Last;
                        history.AskBid.Add(new TimeAndSalesData(request.Instrument, time, price, (int)quote.volume, side));
                        // continue skips the record at the end, so a trade adds no quote entry.
                        continue;
                    case Quote.Type.BESTASK:
                        ask = price;
                        askSize = (int)quote.volume;
                        break;
                    case Quote.Type.BESTBID:
                        bid = price;
                        bidSize = (int)quote.volume;
                        break;
                    default:
                        // Other quote types are skipped entirely.
                        continue;
                }
                // Each bid or ask change records the whole current pair, with last price and
                // volume 0.
                history.Quotes.Add(new PersistentLevel1Quote(request.Instrument, ask, bid, 0, askSize, bidSize, 0, time));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FailTicksRequest(DatafeedTicksRequestInfo request, Exception ex)
        {
            var reason = (ex as ConnectorException)?.ErrorText ?? ex.Message;
            Log("QUAREVIA: ticks request " + request.RequestId + " failed: " + reason, reason);
            // A failure completes with an empty ticks collection rather than an error, so the
            // callback runs either way; for bid and ask history it hands over what was collected
            // so far.
            CompleteTicksRequest(request, new DatafeedTicksData(request.Instrument as Instrument));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LogTicksRequest(DatafeedTicksRequestInfo request, string ticks)
        {
            Log("QUAREVIA: ticks request " + request.RequestId + " " + GetSymbol(request.Instrument) + " " + ticks + " " + request.StartDate.ToString("u") + " - " + request.EndDate.ToString("u"), null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CompleteTicksRequest(DatafeedTicksRequestInfo request, DatafeedTicksData result)
        {
            request.Callback?.Invoke(this, request.RequestId, result);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public async Task<AskBidHistoryData> AsyncGetAskBidHistory(int RequestId, DatafeedHistoryRequest request)
        {
            // The result comes on the socket's thread; a caller that waits on the task doesn't hold it up.
            var result = new TaskCompletionSource<AskBidHistoryData>();
            // SetResult completes the task from the callback, which runs once: on the complete
            // report or on failure.
            GetAskBidHistory(RequestId, request, result.SetResult);
            return await result.Task.ConfigureAwait(false);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetAskBidHistory(int requestId, DatafeedHistoryRequest request, Action<AskBidHistoryData> passResult)
        {
            // The history is both the request's UserInfo, which makes RequestTicksHistory ask for
            // bid and ask, and the result handed back.
            var history = new AskBidHistoryData(request.Instrument) { RequestId = requestId, Quotes = new List<ValbeZa.Plugins.Level1Quote>(), AskBid = new List<TimeAndSalesData>() };
            var info = new DatafeedTicksRequestInfo { RequestId = requestId, Instrument = request.Instrument, StartDate = request.FromDate, EndDate = request.ToDate, UserInfo = history };
            // The ticks request's end (or its failure) passes the history on.
            info.Callback = (datafeed, id, ticks) => passResult(history);
            // Goes through RequestTicks, which resolves an unknown symbol first.
            RequestAskBid(request.Instrument, info);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StopGetAskBidHistory(int requestId)
        {
            // Shares the cancel used by bars and ticks.
            StopAsyncGet(requestId);
        }
        #endregion

        #region Logging

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Log(string moduleLogStr, string userLogStr)
        {
            LogInfo(moduleLogStr);
        }

        #endregion

        #region History handling

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private async void WaitForEvent(WaitHandle eventToWait, string description)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReconnectCallback(object state)
        {
        }

        #endregion

        #endregion
    }
}
