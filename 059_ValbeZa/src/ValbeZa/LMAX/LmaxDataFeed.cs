/*
 * Connects the feed plugin to the platform. `Initialize` turns connect parameters into the account
 * id, the web-API flag, the transport and the `OriginalClient` flag, and creates the market log.
 * `Connect` and `Disconnect` hand off to `ConnectionManager`. Level 2 and time-and-sales
 * subscriptions go to the net and/or FIX market components according to those flags, so
 * `Initialize` must run before subscribing. Incoming quotes and level 2 updates become events
 * through the internal `Handle` methods, and history requests are passed to `DfHelper` and
 * `DfHistoryHelper`.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using ValbeZa.LMAX.ClientApp;
using HistRequest = ValbeZa.Plugins.DatafeedHistoryRequest;
using ApiLog = ValbeZa.Helper.Datafeed.ApiLog;
using ValbeZa;

namespace ValbeZa.LMAX
{
    public partial class LmaxDataFeed : DatafeedBase, IDatafeedLevel1, IDatafeedTimeSales, IDatafeedLevel2, IDatafeedHistory, IDatafeedOrders
    {
        private ApiLog _marketLog;
        internal ApiLog GetApiLog() { return _marketLog; }

        public override string Name => PluginInfo.DatafeedName;

        private DatafeedConnectionStatus _connectionStatus;

        /// <summary>
        /// The setter raises `ConnectionStatusChanged` only on a real change, so assigning the same
        /// status twice fires once.
        /// </summary>
        public override DatafeedConnectionStatus ConnectionStatus
        {
            get { return _connectionStatus; }
            protected set
            {
                if (_connectionStatus == value) return;

                _connectionStatus = value;
                OnConnectionStatusChanged(_connectionStatus);
            }
        }

        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;
        public override event EventHandler<EventArgs> ConnectionStatusChanged;
        public override event EventHandler<EventArgs> ReconnectRequested;

        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            ConnectParameters = connectParams;

            // If the parameter is absent, `AccountId` keeps its previous value.
            if (connectParams.Params.ContainsKey(DfParameterName.Account)) AccountId = connectParams.GetAsString(DfParameterName.Account);

            // With web-API support, this is true when `ApiType` is absent, or when it equals the
            // string form of `RestApi`'s integer value; any other value gives false. Without
            // web-API support it is always false.
            UseWebApi = PluginInfo.HasWebApiSupport && connectParams.Params.ContainsKey(DfParameterName.ApiType)
                ? connectParams.GetAsString(DfParameterName.ApiType) == ((int)DfParameterValue.ApiType.RestApi).ToString()
                : PluginInfo.HasWebApiSupport;

            // When net trading is supported, `int.Parse` throws if the transport parameter is not
            // numeric; otherwise the default transport is used.
            Transport = PluginInfo.HasNetTradingSupport
                ? (SessionTransport) int.Parse(connectParams.GetAsString(DfParameterName.Transport))
                : default(SessionTransport);

            // This runs after `AccountId` is set, so the log name ends with the account id read
            // above.
            _marketLog = new ApiLog(this, PluginInfo.Log.Market + AccountId);
            // True only when native support exists and `Module.FixTimeSalesActivated` is set; this
            // enables the FIX market component in the subscribe methods.
            OriginalClient = PluginInfo.HasNativeSupport && Module.FixTimeSalesActivated;
        }

        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            // A null token is allowed and connecting proceeds; a token that is already cancelled
            // returns without touching `ConnectionManager`.
            if (cancellationToken != null && cancellationToken.IsCancellationRequested) return;

            ConnectionManager.Connect(cancellationToken, isManualConnection);
        }

        public override void Disconnect(bool isManualDisconnect)
        {
            ConnectionManager.Disconnect(isManualDisconnect);
        }

        public virtual void NetComponentConnected() { }

        public virtual void FixComponentConnected() { }

        protected virtual void FireReconnectRequested()
        {
            // Handlers receive this feed as sender and null event args.
            ReconnectRequested?.Invoke(this, null);
        }

        public virtual void ComponentDisconnected() { }

        public virtual void OnConnectionStatusChanged(DatafeedConnectionStatus connectionStatus)
        {
            // The status argument is not forwarded, so handlers receive null args and must read
            // `ConnectionStatus` themselves.
            ConnectionStatusChanged?.Invoke(this, null);
        }

        #region IDatafeedLevel1 members
        public event EventHandler<Level1QuoteEventArgs> NewQuote;
        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;
        /// <summary>
        /// Each instrument gets its own `SubscribeLevel1` call, in enumeration order.
        /// </summary>
        public void Subscribe(IEnumerable<Instrument> instruments)
        {
            foreach (var instrument in instruments)
            {
                SubscribeLevel1(instrument);
            }
        }

        public void Subscribe(Instrument instrument)
        {
            SubscribeLevel1(instrument);
        }

        public SubscribeType UnSubscribe(Instrument instrument)
        {
            return SubscribeType.None;
        }

        internal void HandlePersistentLevel1Quote(PersistentLevel1Quote quote)
        {
            // Wraps the quote in new event args for each call; with no subscribers nothing is
            // created beyond the check.
            NewQuote?.Invoke(this, new Level1QuoteEventArgs(quote));
        }
        #endregion

        #region IDatafeedTimeSales members

        public event EventHandler<DatafeedTimeSalesInfoEventArgs> NewTimeSalesItem;
        public void SubscribeTimeSales(Instrument instrument)
        {
            // The net component is used only with net trading support and without the web API. The
            // FIX component is used whenever `OriginalClient` is set, so both may subscribe the
            // same instrument.
            if(PluginInfo.HasNetTradingSupport && !UseWebApi) _NetMarketDF1.SubscribeTimeSales(instrument);
            if (OriginalClient) _FixMarketDF1.SubscribeTimeSales(instrument);
        }
        public SubscribeType UnsubscribeTimeSales(Instrument instrument)
        {
            return SubscribeType.None;
        }

        #endregion
        #region IDatafeedLevel2 members

        public event EventHandler<DatafeedLevel2UpdateEventArgs> NewLevel2Update;

        public void SubscribeLevel2(Instrument instrument)
        {
            // Uses the same component choice as `SubscribeTimeSales`: net and FIX can both be
            // active, or neither.
            if (PluginInfo.HasNetTradingSupport && !UseWebApi)
                _NetMarketDF1.SubscribeLevel2(instrument);

            if (OriginalClient)
                _FixMarketDF1.SubscribeLevel2(instrument);
        }

        public SubscribeType UnsubscribeLevel2(Instrument instrument)
        {
            return SubscribeType.None;
        }

        internal void HandleLevel2Update(DatafeedLevel2Update update)
        {
            // Each update reaches subscribers in its own new event args object.
            NewLevel2Update?.Invoke(this, new DatafeedLevel2UpdateEventArgs(update));
        }
        #endregion

        #region IDatafeedHistory members
        public DatafeedLimits GetDatafeedLimits()
        {
            return DfHistoryHelper.GetDatafeedLimits(this);
        }

        public HistRequest ConvertToSupportedRequest(HistRequest request)
        {
            // Conversion runs under `_SyncRoot`, so it is serialized with any other code that
            // takes that lock.
            lock (_SyncRoot) return DfHelper.ConvertRequest(request, this);
        }

        public void AsyncGetHistory(int requestId, HistRequest request, DatafeedHistoryBarsCallback callback)
        {
            // The request id passed here is the one `StopAsyncGet` later uses to stop the same
            // fetch.
            DfHelper.AsyncGetHistory(requestId, request, callback, this);
        }

        public void StopAsyncGet(int requestId)
        {
            DfHelper.StopAsyncGet(requestId);
        }
        #endregion
    }
}
