using System;
using System.Collections.Generic;
using System.IO;
using MbtDatafeedHistory;
using ValbeZa.ExtDfPattern;
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.TordeLin
{
    /// <summary>
    /// The TordeLin connection. The broker's libraries run in the wrapper program
    /// (ValbeZa.TordeLin.Wrapper.exe, beside this assembly): Connect starts it through ExtDfServer and
    /// logs in over its pipe; the wrapper's connection status and errors come back as messages.
    /// </summary>
    internal sealed class TordeLinDatafeed : DatafeedBase, IDatafeedHistory, IDatafeedLevel1, ICallbackProcessor
    {
        public const string LoginParameter = "Login";
        public const string PasswordParameter = "Password";
        public const string WrapperFileName = "ValbeZa.TordeLin.Wrapper.exe";

        private ExtDfServer _server;
        private readonly Level1Subscriptions _level1 = new Level1Subscriptions();
        private readonly Dictionary<int, HistoryRequestRelay> _historyRequests = new Dictionary<int, HistoryRequestRelay>();

        public TordeLinDatafeed(IDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
            ConnectionStatus = DatafeedConnectionStatus.Disconnected;
        }

        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }

        public override event EventHandler<EventArgs> ConnectionStatusChanged;
        public override event EventHandler<EventArgs> ReconnectRequested;
        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;

        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            ConnectParameters = connectParams ?? new DatafeedConnectParameters();
        }

        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            SetConnectionStatus(DatafeedConnectionStatus.Connecting);
            // CodeBase: where this assembly was loaded from, even when the loader runs a shadow copy of it.
            var folder = Path.GetDirectoryName(new Uri(typeof(TordeLinDatafeed).Assembly.CodeBase).LocalPath);
            _server = new ExtDfServer(this);
            _server.Start(Path.Combine(folder, WrapperFileName), AccountConnection?.ConnectionName ?? string.Empty);
            _server.SendMessage(new LoginMsg
            {
                Login = GetParameter(LoginParameter),
                Password = GetParameter(PasswordParameter)
            });
        }

        private string GetParameter(string key)
        {
            object value = null;
            ConnectParameters?.TryGetValue(key, out value);
            return value as string;
        }

        public override void Disconnect(bool isManualDisconnect)
        {
            var server = _server;
            _server = null;
            if (server != null)
            {
                SetConnectionStatus(DatafeedConnectionStatus.Disconnecting);
                server.Stop(5000);
                server.Dispose();
            }
            SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
        }

        private void SetConnectionStatus(DatafeedConnectionStatus status)
        {
            if (ConnectionStatus == status)
            {
                return;
            }
            ConnectionStatus = status;
            if (status == DatafeedConnectionStatus.Connected)
            {
                _level1.SubscribeAll(_server);
            }
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        #region IDatafeedLevel1

        public event EventHandler<Level1QuoteEventArgs> NewQuote;
        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

        /// <summary>
        /// The wrapper advises the symbol's level 1 quotes; each comes back as a Level1QuoteMsg.
        /// </summary>
        public void Subscribe(Instrument instrument)
        {
            _level1.Subscribe(instrument, _server, ConnectionStatus == DatafeedConnectionStatus.Connected);
        }

        public SubscribeType UnSubscribe(Instrument instrument)
        {
            _level1.UnSubscribe(instrument, _server, ConnectionStatus == DatafeedConnectionStatus.Connected);
            return SubscribeType.Level1;
        }

        private void ProcessLevel1Quote(Level1QuoteMsg msg)
        {
            var quote = _level1.ToQuote(msg);
            if (quote != null)
                NewQuote?.Invoke(this, quote);
        }

        #endregion

        #region IDatafeedHistory

        public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.NewTick;

        public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
        {
            return request;
        }

        public DatafeedLimits GetDatafeedLimits()
        {
            return null;
        }

        /// <summary>
        /// Asks the wrapper for the request's last bars; the reply (HistoryResponseMsg) hands them to
        /// the callback. Not connected, the callback gets no bars.
        /// </summary>
        public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            if (ConnectionStatus != DatafeedConnectionStatus.Connected)
            {
                callback(this, requestId, request, new BarStore(request.Instrument, request.TimeFrame));
                return;
            }
            lock (_historyRequests)
                _historyRequests[requestId] = new HistoryRequestRelay(callback, request);
            _server.SendMessage(new HistoryRequestMsg
            {
                RequestId = requestId,
                Symbol = request.Instrument.Symbol,
                Periodicity = request.TimeFrame.Periodicity,
                Period = request.TimeFrame.Value,
                BarsCount = request.BarsCount
            });
        }

        public void StopAsyncGet(int requestId)
        {
            lock (_historyRequests)
                _historyRequests.Remove(requestId);
        }

        private void ProcessHistoryResponse(HistoryResponseMsg msg)
        {
            HistoryRequestRelay relay;
            lock (_historyRequests)
            {
                if (!_historyRequests.TryGetValue(msg.RequestId, out relay))
                    return;
                _historyRequests.Remove(msg.RequestId);
            }
            if (msg.ErrorMsg != null)
                LogError(msg.ErrorMsg);
            var store = new BarStore(relay.Request.Instrument, relay.Request.TimeFrame);
            foreach (var bar in msg.Bars)
                store.Add(new Bar(bar.Timestamp, bar.Open, bar.High, bar.Low, bar.Close, bar.Volume));
            relay.BarsCallback(this, msg.RequestId, relay.Request, store);
        }

        #endregion

        #region ICallbackProcessor

        public void ProcessMessage(IMessage msg)
        {
            switch ((MessageType)msg.Type)
            {
                case MessageType.DfConnectionStatus:
                    SetConnectionStatus(((DfConnectionStatusMsg)msg).ConnectionStatus);
                    break;
                case MessageType.Level1Quote:
                    ProcessLevel1Quote((Level1QuoteMsg)msg);
                    break;
                case MessageType.HistoryResponse:
                    ProcessHistoryResponse((HistoryResponseMsg)msg);
                    break;
                case MessageType.Exception:
                    LogError(((ExceptionMsg)msg).Message);
                    break;
            }
        }

        public void OnConnected()
        {
        }

        /// <summary>
        /// The wrapper ended while connected: the connection is lost.
        /// </summary>
        public void OnDisconnected()
        {
            if (_server != null && ConnectionStatus == DatafeedConnectionStatus.Connected)
            {
                SetConnectionStatus(DatafeedConnectionStatus.ConnectionLost);
            }
        }

        public void OnError(Exception ex)
        {
            LogException(ex);
        }

        #endregion
    }
}
