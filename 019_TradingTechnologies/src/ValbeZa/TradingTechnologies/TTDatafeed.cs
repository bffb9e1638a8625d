using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.ExtDfPattern;
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ValbeZa.Tests")]

namespace ValbeZa.TradingTechnologies
{
    /// <summary>
    /// The Trading Technologies connection. The vendor's API runs in the wrapper program
    /// (ValbeZa.TradingTechnologies.Wrapper.exe, beside this assembly): Connect starts it through
    /// ExtDfServer, sends the client ID and secret as its login and waits for the wrapper's answer,
    /// the connected status or the error it reports; level 1 quotes and the answers to orders come back
    /// as messages.
    /// </summary>
    internal sealed class TTDatafeed : DatafeedBase, IDatafeedLevel1, IDatafeedOrders, ICallbackProcessor
    {
        public const string ClientIdParameter = "ClientID";
        public const string ClientSecretParameter = "ClientSecret";
        public const string UseLiveAccountParameter = "UseLiveAccount";
        public const string UsePaperTradeParameter = "UsePaperTrade";
        public const string WrapperFileName = "ValbeZa.TradingTechnologies.Wrapper.exe";

        /// <summary>How long Connect waits for the wrapper's login answer.</summary>
        private const int LoginTimeout = 60000;

        /// <summary>How long a request for accounts or orders waits for the wrapper's answer.</summary>
        private const int RequestTimeout = 10000;

        private ExtDfServer _server;
        private string _loginError;
        private readonly ManualResetEvent _loginAnswered = new ManualResetEvent(false);
        private readonly Level1Subscriptions _level1 = new Level1Subscriptions();

        public TTDatafeed(IDatafeedManager manager, AccountConnection accountConnection)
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
        /// Starts the wrapper and logs in; a login the wrapper reports as failed (or no answer in
        /// time) throws with its text, and the feed stays disconnected.
        /// </summary>
        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            SetConnectionStatus(DatafeedConnectionStatus.Connecting);
            _loginError = null;
            _loginAnswered.Reset();
            try
            {
                StartWrapper();
                var login = new LoginMsg { Login = GetParameter(ClientIdParameter), Password = GetParameter(ClientSecretParameter) };
                // The wrapper appends the errors it can't send over the pipe to this file.
                login["LogFile"] = Path.Combine(Path.GetTempPath(), "ValbeZa.TradingTechnologies.Wrapper.log");
                _server.SendMessage(login);
            }
            catch (Exception ex)
            {
                Disconnect(false);
                throw new InvalidOperationException(ex.Message, ex);
            }
            if (!_loginAnswered.WaitOne(LoginTimeout))
                _loginError = "The Trading Technologies wrapper gave no answer to the login.";
            if (_loginError != null)
            {
                Disconnect(false);
                throw new InvalidOperationException(_loginError);
            }
        }

        /// <summary>Starts the wrapper program and links it over the named pipes.</summary>
        internal void StartWrapper()
        {
            // CodeBase: where this assembly was loaded from, even when the loader runs a shadow copy of it.
            var folder = Path.GetDirectoryName(new Uri(typeof(TTDatafeed).Assembly.CodeBase).LocalPath);
            _server = new ExtDfServer(this);
            _server.Start(Path.Combine(folder, WrapperFileName), AccountConnection?.ConnectionName ?? string.Empty);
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
                // Closing the pipes ends the wrapper (it exits when its link closes).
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
                _loginAnswered.Set();
                _level1.SubscribeAll(_server);
            }
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        #region IDatafeedLevel1

        public event EventHandler<Level1QuoteEventArgs> NewQuote;
        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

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

        #region IDatafeedOrders

        public event EventHandler<OrderChangedEventArgs> OrderChanged;
        public event EventHandler<DatafeedOrderEventArgs> NewOrder;
        public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;

        public void SubmitOrder(ITradingOrder order)
        {
            _server?.SendMessage(WithInstrument(new OrderOperationSubmitMsg(order, this), order.Instrument));
        }

        public void ReplaceOrder(ITradingOrder order)
        {
            _server?.SendMessage(WithInstrument(new OrderOperationReSubmitMsg(order, this), order.Instrument));
        }

        /// <summary>
        /// The wrapper finds the order's instrument by its symbol, instrument type and expiry.
        /// </summary>
        private static OrderOperationSubmitBaseMsg WithInstrument(OrderOperationSubmitBaseMsg msg, Instrument instrument)
        {
            msg["InstrumentType"] = instrument.InstrumentType.ToString();
            msg["Expiry"] = instrument.Expiry.ToString(CultureInfo.InvariantCulture);
            return msg;
        }

        public void CancelOrder(ITradingOrder order)
        {
            _server?.SendMessage(new OrderOperationCancelMsg(order));
        }

        public void CancelAllOrders(IAccount account)
        {
            _server?.SendMessage(new OrderOperationCancelAllRequest { Account = account?.Name });
        }

        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            return Request<DatafeedAccountsMsg>(new DatafeedAccountsRequestsMsg())?.Accounts.ToList<DatafeedAccount>() ?? new List<DatafeedAccount>();
        }

        /// <summary>Orders are in whole contracts, from one up.</summary>
        public int GetMinQuantity(IAccount account, IInstrument instrument) => 1;

        public int GetMaxQuantity(IAccount account, IInstrument instrument) => int.MaxValue;

        public int GetMinStepQuantity(IAccount account, IInstrument instrument) => 1;

        public int GetQuantityDivider(IAccount account, IInstrument instrument) => 1;

        public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt)
        {
            return RequestOrders(new ClosedRecoveredOrdersRequestMsg { Account = account?.Name, FromDt = fromDt });
        }

        public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
        {
            return RequestOrders(new OpenedRecoveredOrdersRequestMsg { Account = account?.Name });
        }

        /// <summary>The wrapper places Day, GTC and immediate (IOC) orders.</summary>
        public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce)
        {
            return timeInForce == TimeInForce.Day || timeInForce == TimeInForce.Gtc || timeInForce == TimeInForce.Ioc;
        }

        public double GetMargin(IAccount account, IInstrument instrument) => 0;

        public int GetStopDistance(IAccount account, IInstrument instrument) => 0;

        /// <summary>Sends the request and waits for the wrapper's answer; null without one.</summary>
        private T Request<T>(IMessage request) where T : IMessage
        {
            var server = _server;
            if (server == null)
                return default(T);
            using (var answer = server.CreateWaiter<T>())
            {
                server.SendMessage(request);
                return answer.Wait(RequestTimeout) ? answer.Message : default(T);
            }
        }

        private IList<RecoveredOrder> RequestOrders(IMessage request)
        {
            var answer = Request<RecoveredOrdersMsg>(request);
            return answer == null ? new List<RecoveredOrder>() : answer.Orders.Select(o => new RecoveredOrder
            {
                OrderNumber = o.OrderNumber, RawSymbol = o.Symbol, Account = o.Account, LastChange = o.LastChange,
                Price = o.Price, StopPrice = o.StopPrice, Quantity = o.Quantity, FilledQuantity = o.FilledQuantity,
                Type = o.OrderType, OrderDirection = o.OrderDirection, Tif = o.Tif, Gtd = o.Gtd, Mode = o.Mode, State = o.State,
                DatafeedData = o.DatafeedData, DatafeedMessage = o.DatafeedMessage, Commission = o.Commission,
            }).ToList();
        }

        /// <summary>
        /// The wrapper's news of an order of ours carries our id: it gives the order the wrapper's
        /// number, then its state.
        /// </summary>
        private void ProcessNewOrder(NewOrderChangedEventArgsMsg msg)
        {
            var args = msg.Args;
            NewOrder?.Invoke(this, new DatafeedOrderEventArgs(new TradingOrderState
            {
                Id = msg.OrderId, OrderNumber = args.OrderNumber, State = args.OrderState, Type = args.OrderType,
                Price = args.Price, StopPrice = args.StopPrice, Quantity = args.Quantity, LastChange = args.LastChange,
            }));
            OrderChanged?.Invoke(this, args);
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
                case MessageType.NewOrderChangedEventArgs:
                    ProcessNewOrder((NewOrderChangedEventArgsMsg)msg);
                    break;
                case MessageType.OrderChangedEventArgs:
                    OrderChanged?.Invoke(this, ((OrderChangedEventArgsMsg)msg).Args);
                    break;
                case MessageType.OrderException:
                    OrderChanged?.Invoke(this, ((OrderExceptionMsg)msg).ToOrderChangedEventArgs());
                    break;
                case MessageType.Exception:
                    var text = ((ExceptionMsg)msg).Message;
                    LogError(text);
                    // An error before the wrapper is connected is the login's answer.
                    if (ConnectionStatus == DatafeedConnectionStatus.Connecting)
                    {
                        _loginError = text;
                        _loginAnswered.Set();
                    }
                    break;
            }
        }

        public void OnConnected()
        {
        }

        /// <summary>
        /// The wrapper ended: during the login that is its answer, once connected the connection is lost.
        /// </summary>
        public void OnDisconnected()
        {
            if (_server == null)
                return;
            if (ConnectionStatus == DatafeedConnectionStatus.Connecting)
            {
                if (_loginError == null)
                    _loginError = "The Trading Technologies wrapper ended during the login.";
                _loginAnswered.Set();
            }
            else if (ConnectionStatus == DatafeedConnectionStatus.Connected)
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
