using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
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
    /// logs in over its pipe; the wrapper's connection status and errors come back as messages. Orders,
    /// accounts and recovered orders go to the wrapper as requests, and its answers come back as order
    /// and account changes.
    /// </summary>
    internal sealed class TordeLinDatafeed : DatafeedBase, IDatafeedHistory, IDatafeedLevel1, IDatafeedOrders, ICallbackProcessor
    {
        public const string LoginParameter = "Login";
        public const string PasswordParameter = "Password";
        public const string WrapperFileName = "ValbeZa.TordeLin.Wrapper.exe";
        private const int LoginTimeout = 60000;

        private ExtDfServer _server;
        private readonly Level1Subscriptions _level1 = new Level1Subscriptions();
        private readonly Dictionary<int, HistoryRequestRelay> _historyRequests = new Dictionary<int, HistoryRequestRelay>();
        private readonly ManualResetEvent _loginAnswered = new ManualResetEvent(false);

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

        /// <summary>
        /// Returns once the wrapper has answered the login with its status (Connected, or Disconnected when refused),
        /// the wrapper has ended, or LoginTimeout has passed.
        /// </summary>
        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            _loginAnswered.Reset();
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
            _loginAnswered.WaitOne(LoginTimeout);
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
            if (status != DatafeedConnectionStatus.Connecting)
            {
                _loginAnswered.Set();
            }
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

        #region IDatafeedOrders

        public event EventHandler<OrderChangedEventArgs> OrderChanged;
        public event EventHandler<DatafeedOrderEventArgs> NewOrder;
        public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;

        /// <summary>
        /// The wrapper places the order through the broker, one at a time; the broker's order number
        /// comes back as a new order with this order's id, then its states as order changes; a
        /// refusal comes back as an order exception.
        /// </summary>
        public void SubmitOrder(ITradingOrder order)
        {
            _server.SendMessage(WithNativeTypes(new OrderOperationSubmitMsg(order, this), order));
        }

        public void ReplaceOrder(ITradingOrder order)
        {
            _server.SendMessage(WithNativeTypes(new OrderOperationReSubmitMsg(order, this), order));
        }

        /// <summary>
        /// The wrapper reads the broker's order and trade types from these keys.
        /// </summary>
        private T WithNativeTypes<T>(T msg, ITradingOrder order) where T : OrderOperationSubmitBaseMsg
        {
            msg.Add("MbtOrderType", ((int)MbtHelper.GetNativeMbtOrderType(Core, order)).ToString());
            msg.Add("MbtTradeType", ((int)MbtHelper.GetNativeMbtTradeType(order)).ToString());
            return msg;
        }

        public void CancelOrder(ITradingOrder order)
        {
            _server.SendMessage(new OrderOperationCancelMsg(order));
        }

        public void CancelAllOrders(IAccount account)
        {
            _server.SendMessage(new OrderOperationCancelAllRequest { Account = account?.Name });
        }

        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            return Request<DatafeedAccountsMsg, List<DatafeedAccount>>(new DatafeedAccountsRequestsMsg(), reply => reply.Accounts.Cast<DatafeedAccount>().ToList());
        }

        public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt)
        {
            return RequestOrders(new ClosedRecoveredOrdersRequestMsg { Account = account?.Name, FromDt = fromDt });
        }

        public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
        {
            return RequestOrders(new OpenedRecoveredOrdersRequestMsg { Account = account?.Name });
        }

        private IList<RecoveredOrder> RequestOrders(IMessage request)
        {
            return Request<RecoveredOrdersMsg, IList<RecoveredOrder>>(request, reply => reply.Orders.Select(o => new RecoveredOrder
            {
                OrderNumber = o.OrderNumber, RawSymbol = o.Symbol, Instrument = Core?.InstrumentManager?.GetInstrument(o.Symbol),
                Account = o.Account, LastChange = o.LastChange, Price = o.Price, StopPrice = o.StopPrice, Tif = o.Tif,
                Quantity = o.Quantity, FilledQuantity = o.FilledQuantity, Type = o.OrderType, Mode = o.Mode,
                OrderDirection = o.OrderDirection, State = o.State, Gtd = o.Gtd, DatafeedData = o.DatafeedData,
                DatafeedMessage = o.DatafeedMessage, Commission = o.Commission
            }).ToList());
        }

        /// <summary>
        /// Sends the request and reads the wrapper's answer to it; null when the wrapper ends first.
        /// </summary>
        private TResult Request<TReply, TResult>(IMessage request, Func<TReply, TResult> read) where TReply : IMessage
        {
            using (var reply = _server.CreateWaiter<TReply>())
            {
                _server.SendMessage(request);
                return reply.Wait() ? read(reply.Message) : default(TResult);
            }
        }

        public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce) => true;

        /// <summary>
        /// The wrapper serves no broker limits: no margin, stop distance or quantity limit (0, as the
        /// interface has it), and quantities are not divided (1).
        /// </summary>
        public double GetMargin(IAccount account, IInstrument instrument) => 0;

        public int GetStopDistance(IAccount account, IInstrument instrument) => 0;

        public int GetMinQuantity(IAccount account, IInstrument instrument) => 0;

        public int GetMaxQuantity(IAccount account, IInstrument instrument) => 0;

        public int GetMinStepQuantity(IAccount account, IInstrument instrument) => 0;

        public int GetQuantityDivider(IAccount account, IInstrument instrument) => 1;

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
                case MessageType.NewOrderChangedEventArgs:
                    // The broker's number for the order of this id; its state follows as an order change.
                    var created = (NewOrderChangedEventArgsMsg)msg;
                    NewOrder?.Invoke(this, new DatafeedOrderEventArgs(new TradingOrderState { Id = created.OrderId, OrderNumber = created.Args.OrderNumber }));
                    break;
                case MessageType.OrderChangedEventArgs:
                    OrderChanged?.Invoke(this, ((OrderChangedEventArgsMsg)msg).Args);
                    break;
                case MessageType.OrderException:
                    OrderChanged?.Invoke(this, ((OrderExceptionMsg)msg).ToOrderChangedEventArgs());
                    break;
                case MessageType.DatafeedAccountChanged:
                    AccountChanged?.Invoke(this, ((DatafeedAccountChangedMsg)msg).Args);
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
            _loginAnswered.Set();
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
