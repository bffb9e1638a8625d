using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Level1Quotes;
using ProtoBuf;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.QUAREVIA.Errors;
using ValbeZa.QUAREVIA.Requests;
using WebAPI_1;
using WebSocket4Net;

namespace ValbeZa.QUAREVIA
{
    /// <summary>
    /// The datafeed's session state, which the first commit's half names but doesn't declare: its
    /// events' handler lists, the web socket to the gateway, the pending requests by id, the contracts
    /// resolved so far and the level 1 subscriptions.
    /// </summary>
    public partial class QUAREVIADatafeed
    {
        public const string ServerParameter = "Server";
        public const string UserNameParameter = "UserName";
        public const string PasswordParameter = "Password";
        public const string PrivateLabelParameter = "PrivateLabel";

        /// <summary>The gateway's addresses, for the connection dialog's list.</summary>
        public static string[] Servers => (string[])ServerAddresses.Clone();

        private static readonly TimeSpan LogonTimeout = TimeSpan.FromSeconds(20);

        private readonly Guid dataGuid;
        private readonly object sync = new object();
        private DatafeedConnectionStatus connectionStatus = DatafeedConnectionStatus.Disconnected;
        private EventHandler<EventArgs> connectionStatusChanged;
        private EventHandler<EventArgs> reconnectRequested;
        private EventHandler<Level1QuoteEventArgs> newQuote;
        private EventHandler<DatafeedTimeSalesInfoEventArgs> newTimeSalesItem;
        private EventHandler<DatafeedLevel2UpdateEventArgs> newLevel2Update;
        private EventHandler<OrderChangedEventArgs> orderChanged;
        private EventHandler<DatafeedAccountChangedEventArgs> accountChanged;
        private EventHandler<DatafeedPositionEventArgs> positionChanged;

        private WebSocket socket;
        private readonly ManualResetEvent logonEvent = new ManualResetEvent(false);
        private LogonResult logonResult;
        private string socketError;
        private uint lastRequestId;
        private readonly Dictionary<uint, SubmitInformationRequestResult> informationRequests = new Dictionary<uint, SubmitInformationRequestResult>();
        private readonly Dictionary<uint, LiveContractDetailsData> historyRequests = new Dictionary<uint, LiveContractDetailsData>();
        private readonly Dictionary<string, ContractMetadata> metadataBySymbol = new Dictionary<string, ContractMetadata>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<uint, ContractMetadata> metadataById = new Dictionary<uint, ContractMetadata>();
        private readonly Dictionary<string, Instrument> level1Instruments = new Dictionary<string, Instrument>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<uint, Level1QuoteSubscription> level1Subscriptions = new Dictionary<uint, Level1QuoteSubscription>();
        private readonly Dictionary<string, WebAPI_1.Account> accounts = new Dictionary<string, WebAPI_1.Account>();
        private readonly Dictionary<uint, TradingOrderState> orderRequests = new Dictionary<uint, TradingOrderState>();
        private readonly Dictionary<string, TradingOrderState> ordersByClientId = new Dictionary<string, TradingOrderState>();
        private readonly Dictionary<uint, PersistentLevel1Quote> lastQuotes = new Dictionary<uint, PersistentLevel1Quote>();
        private readonly Dictionary<string, OrderStatus> orderStatuses = new Dictionary<string, OrderStatus>();
        private readonly Dictionary<string, DatafeedPosition> positions = new Dictionary<string, DatafeedPosition>();
        private readonly HashSet<string> level2Symbols = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> timeSalesSymbols = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> level1Symbols = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private uint tradeSubscriptionId;
        private EventHandler<DatafeedOrderEventArgs> newOrder;

        /// <summary>The ping's interval when the gateway gives no inactivity time-out; the token of the ping that awaits its pong.</summary>
        private const int DefaultPingInterval = 30000;
        private int pingGeneration;
        private string pendingPingToken;

        /// <summary>Market data levels: trades with best bid and ask, and with the order book besides.</summary>
        private const uint TradesAndBestLevel = 2, DepthOfMarketLevel = 4;

        public QUAREVIADatafeed(Guid dataGuid, AccountConnection accountConnection, QUAREVIADatafeedManager manager)
            : base(manager, accountConnection)
        {
            this.dataGuid = dataGuid;
        }

        public QUAREVIADatafeed(QUAREVIADatafeedManager manager, AccountConnection accountConnection)
            : this(Guid.Empty, accountConnection, manager)
        {
        }

        private string GetParameter(string key)
        {
            object value;
            return ConnectParameters != null && ConnectParameters.TryGetValue(key, out value) ? value as string : null;
        }

        /// <summary>Serializes one client message into a binary web-socket frame.</summary>
        private void Send(ClientMsg message)
        {
            var current = socket;
            if (current == null)
                throw new ConnectorException(ValbeZa.QUAREVIA.Properties.Resources.Str_QUAREVIADatafeed_Disconnected ?? "Disconnected");
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, message);
                var data = stream.ToArray();
                current.Send(data, 0, data.Length);
            }
        }

        /// <summary>Asks for the user's accounts and waits for the report, so that orders can name them.</summary>
        private void LoadAccounts()
        {
            var id = GetNextRequestId();
            var pending = new PendingRequest { Kind = RequestKind.LoadAccounts, CompletionEvent = new AutoResetEvent(false) };
            lock (sync)
                informationRequests[id] = new SubmitInformationRequestResult(id, pending);
            var message = new ClientMsg();
            message.information_request.Add(new InformationRequest { id = id, accounts_request = new AccountsRequest() });
            Send(message);
            pending.CompletionEvent.WaitOne(LogonTimeout);
        }

        private TradingOrderState ToOrderState(ITradingOrder order)
        {
            var state = new TradingOrderState();
            TradingOrderState.Copy(order, state);
            return state;
        }

        /// <summary>
        /// Tells the trading manager an order's new state and, from the gateway's status, its fills so far; a new
        /// order number names it from then on.
        /// </summary>
        private void RaiseOrderChanged(TradingOrderState order, OrderState state, string newOrderNumber, string message, OrderStatus status = null)
        {
            if (newOrderNumber != null)
                order.OrderNumber = newOrderNumber;
            orderChanged?.Invoke(this, new OrderChangedEventArgs
            {
                OrderNumber = newOrderNumber != null || string.IsNullOrEmpty(order.OrderNumber) ? order.Id.ToString() : order.OrderNumber,
                NewOrderNumber = newOrderNumber,
                LastChange = DateTime.Now,
                OrderState = state,
                OrderType = order.Type,
                Price = order.Price,
                StopPrice = order.StopPrice,
                Quantity = order.Quantity,
                DatafeedMessage = message,
                FilledQuantity = (int)(status?.fill_qty ?? 0),
                IsAccumulatedFilledQuantity = true,
                FilledPrice = status?.avg_fill_price_correct ?? 0,
            });
        }

        /// <summary>Asks the gateway for the contract's trades and best bid and ask.</summary>
        private void SubscribeMarketData(IInstrument instrument, ContractMetadata metadata)
        {
            lock (sync)
                level1Subscriptions[metadata.contract_id] = new Level1QuoteSubscription(instrument);
            var message = new ClientMsg();
            bool depth;
            lock (sync)
                depth = level2Symbols.Contains(GetSymbol(instrument));
            message.market_data_subscription.Add(new MarketDataSubscription { contract_id = metadata.contract_id, level = depth ? DepthOfMarketLevel : TradesAndBestLevel, request_id = GetNextRequestId() });
            Send(message);
        }

        /// <summary>
        /// The contract's trades go to the time and sales subscribers, its order book's bids and asks
        /// (a zero volume empties the price level) to the Level 2 subscribers.
        /// </summary>
        private void RaiseTimeSalesAndLevel2(IInstrument instrument, RealTimeMarketData data, ContractMetadata metadata)
        {
            bool timeSales, depth;
            lock (sync)
            {
                timeSales = timeSalesSymbols.Contains(GetSymbol(instrument));
                depth = level2Symbols.Contains(GetSymbol(instrument));
            }
            foreach (var quote in data.quote)
            {
                var time = Converters.QUAREVIAConverter.ToDateTime(quote.quote_utc_time);
                var price = Converters.QUAREVIAConverter.ToPrice(quote.price, metadata);
                if (timeSales && quote.type == (uint)Quote.Type.TRADE)
                    newTimeSalesItem?.Invoke(this, new DatafeedTimeSalesInfoEventArgs(new DatafeedTimeSalesInfo(instrument, time, price, (int)quote.volume, Exchanges.Default)));
                else if (depth && (quote.type == (uint)Quote.Type.BID || quote.type == (uint)Quote.Type.ASK))
                    newLevel2Update?.Invoke(this, new DatafeedLevel2UpdateEventArgs(new DatafeedLevel2Update(instrument, "QUAREVIA", time, price, (int)quote.volume,
                        quote.type == (uint)Quote.Type.BID ? Level2UpdateType.Bid : Level2UpdateType.Ask, Exchanges.Default)));
            }
        }

        /// <summary>
        /// The option contracts resolved for the instrument: those whose underlying is its symbol.
        /// </summary>
        public IEnumerable<WebContractMetadata> GetOptionsForInstrument(IInstrument instrument)
        {
            var symbol = GetSymbol(instrument);
            lock (sync)
                return metadataById.Values.Where(m => string.Equals(m.underlying_contract_symbol, symbol, StringComparison.OrdinalIgnoreCase))
                    .Select(m => new WebContractMetadata(m, Converters.QUAREVIAConverter.ToDateTime(m.last_trading_date))).ToList();
        }
    }
}
