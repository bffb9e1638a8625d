using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using com.omnesys.rapi;
using OrderSide = com.omnesys.rapi.OrderSide;
using OrderStatus = com.omnesys.rapi.OrderStatus;

namespace ValbeZa.Rithmic.RAPIPlus
{
    /// <summary>
    /// The datafeed's trading session: the broker's accounts and instruments, the books of pending, working and
    /// phantom orders, the position cache and the history requests' keys, which the order, position and history
    /// code keeps and reads.
    /// </summary>
    public sealed partial class RithmicDatafeed
    {
        private static DateTime thirtyDaysAgo => DateTime.UtcNow.Date.AddDays(-30);
        private static DateTime sixtyDaysAgo => DateTime.UtcNow.Date.AddDays(-60);

        private readonly Dictionary<string, RithmicAccount> _accountMapping = new Dictionary<string, RithmicAccount>(StringComparer.CurrentCultureIgnoreCase);
        private readonly Dictionary<string, MappedOrder> _orderMapping = new Dictionary<string, MappedOrder>();
        private readonly Dictionary<string, MappedInstrument> _mapping = new Dictionary<string, MappedInstrument>();
        private readonly Dictionary<string, List<MappedInstrument>> _instrumentMapping = new Dictionary<string, List<MappedInstrument>>();
        private readonly ConcurrentDictionary<string, DatafeedPosition> _positionsCache = new ConcurrentDictionary<string, DatafeedPosition>(StringComparer.CurrentCultureIgnoreCase);
        private readonly Dictionary<string, AvailableOptionsParameters> _availableOptionsParams = new Dictionary<string, AvailableOptionsParameters>();

        private OrderBook PendingOrders { get; } = new OrderBook();
        private OrderBook WorkingOrders { get; } = new OrderBook();
        private OrderBook PhantomOrders { get; } = new OrderBook();
        private PendingModifications ModifiedPendingOrders { get; } = new PendingModifications();
        private List<IInstrument> PositionsUpdateRequest { get; } = new List<IInstrument>();
        private List<Tuple<IInstrument, BarDataType, long, int>> BarKeys { get; } = new List<Tuple<IInstrument, BarDataType, long, int>>();

        private RithmicApiCallback _callback;
        private EventHandler<OrderChangedEventArgs> _orderChanged;
        private EventHandler<DatafeedPositionEventArgs> _positionChanged;

        IList<ValbeZa.Plugins.RecoveredOrder> IDatafeedOrders.GetClosedOrders(IAccount account, DateTime fromDt) => GetClosedOrders(account, fromDt).Cast<ValbeZa.Plugins.RecoveredOrder>().ToList();

        IList<ValbeZa.Plugins.RecoveredOrder> IDatafeedOrders.GetOpenedOrders(IAccount account) => GetOpenedOrders(account).Cast<ValbeZa.Plugins.RecoveredOrder>().ToList();
        private StrExHandlerDelegate _responseMessageHandler;

        /// <summary>The bar types the connection serves: none until a session is set up.</summary>
        public BarDataTypes[] AvailableDataTypes { get; private set; } = new BarDataTypes[0];

        public AvailableOptionsParameters AvailableOptionsParameters { get; private set; }

        /// <summary>The engine's order routing, which the hub login asks for the account's state.</summary>
        private REngine_OrderController comController => _api?.OrderController;

        private bool IsTradingConnected => IsOrderInitialized && ConnectionStatus == DatafeedConnectionStatus.Connected;

        /// <summary>The second (hub) login's user, password and gateway: the connection's order login on its system.</summary>
        private string AservUserID => Settings.OrdersLogin;
        private string AservPassword => Settings.OrdersPassword;
        private string CrmServer => Settings.RithmicTraderOrdersSystem;

        private RithmicServices AService => new RithmicServices(this);

        /// <summary>
        /// Runs a request to the engine and hands its answer on; a failure is logged and the answer is skipped.
        /// </summary>
        private void ExecuteSyncMessageWorker<T>(string name, object context, Func<T> request, Action<T> handle)
        {
            T response = default(T);
            var answered = false;
            ExecuteNativeCall(name, () => { response = request(); answered = true; });
            if (answered)
                handle(response);
        }

        private void ExecuteSyncMessageWorker(string name, object context, Action call) => ExecuteNativeCall(name, call);

        /// <summary>Waits, every 100 ms, until the condition holds; after <paramref name="timeout"/> ms it runs the timeout action and answers false.</summary>
        private static bool WaitForOrderState(Func<bool> condition, int timeout, Action onTimeout)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeout);
            while (!condition())
            {
                if (DateTime.UtcNow >= deadline)
                {
                    onTimeout();
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }

        private static bool WaitForOrderState(Concurrent context, int timeout, Func<bool> condition, Action onTimeout) => WaitForOrderState(condition, timeout, onTimeout);

        /// <summary>The instrument's mapping (as the engine names it), kept with the orders reported on it.</summary>
        private MappedInstrument InstrumentMapping(Instrument instrument)
        {
            var key = instrument.Exchange + instrument.Symbol;
            lock (_mapping)
            {
                if (!_mapping.TryGetValue(key, out var mapped))
                {
                    _mapping[key] = mapped = MappedInstrument.CreateFromInstrument(instrument, this);
                    mapped.Instrument = instrument;
                }
                return mapped;
            }
        }

        private static MarketOrderParams BuildMarketOrderParams(TradingOrderBase order, MappedInstrument instrument)
        {
            return new MarketOrderParams { side = Side(order), quantity = order.Quantity };
        }

        private static LimitOrderParams BuildLimitOrderParams(TradingOrderBase order, MappedInstrument instrument)
        {
            return new LimitOrderParams { side = Side(order), quantity = order.Quantity, price = order.Price };
        }

        private static StopMarketOrderParams BuildStopMarketOrderParams(TradingOrderBase order, MappedInstrument instrument)
        {
            return new StopMarketOrderParams { side = Side(order), quantity = order.Quantity, triggerPrice = order.StopPrice };
        }

        private static StopLimitOrderParams BuildStopLimitOrderParams(TradingOrderBase order, MappedInstrument instrument)
        {
            return new StopLimitOrderParams { side = Side(order), quantity = order.Quantity, price = order.Price, triggerPrice = order.StopPrice };
        }

        private static OrderSide Side(ITradingOrder order) => order.OrderDirection == OrderDirection.Sell ? OrderSide.Sell : OrderSide.Buy;

        private static string GetOrderStateString(ITradingOrder order) => $"#{order.Id} {order.OrderState}";

        /// <summary>The replacement, read again from the order: it is sent as the order's new version.</summary>
        private void RebuildOrder(TradingOrder order) => order.LastChange = DateTime.Now;

        private void ModifyOrder(TradingOrder order) => ReplaceOrderHelper(order);

        /// <summary>The same as for the platform's order, for the session's record of a pending one.</summary>
        private void MarkPendingOrderCancelled(RecoveredOrder order)
        {
            if (order == null)
                return;
            order.Status = eOrderStatus.Cancelled;
            RemovePendingOrders(order.Id);
            WorkingOrders.Remove(order);
            ProcessOrderEvent(RithmicTransactionReportHelper.CreateCancelledOrderReport(order.AccountName, order.Instrument?.Name, order.Id, _mapping));
        }

        /// <summary>Records a sent order as pending, under its id, until the broker answers it.</summary>
        private void AddPendingOrder(ITradingOrder order, AccountInfo account)
        {
            var pending = RecoveredOrder.From(order, account);
            PendingOrders.Add(pending);
            _orderMapping[order.Id.ToString()] = new MappedOrder { Id = order.Id, Order = pending };
        }

        private RecoveredOrder[] GetPendingOrders() => PendingOrders.ToArray();

        private void RemovePendingOrders(int id) => PendingOrders.RemoveAll(o => o.Id == id);

        private void RemovePendingOrders(List<int> ids) => PendingOrders.RemoveAll(o => ids.Contains(o.Id));

        /// <summary>
        /// Moves the pending orders the broker has answered: a working one to the working book, a closed one out.
        /// </summary>
        private void ProcessPendingOrders()
        {
            foreach (var order in PendingOrders.Where(o => o.Status != eOrderStatus.Pending).ToArray())
            {
                order.PendingStatus = RithmicOrderPendingStatus.None;
                if (order.Status == eOrderStatus.Open || order.Status == eOrderStatus.PartFilled)
                    WorkingOrders.Add(order);
                RemovePendingOrders(order.Id);
            }
        }

        /// <summary>Applies a transaction to the order it names in the session's books.</summary>
        private void ProcessOrderEvent(TransactionReport report)
        {
            foreach (var order in WorkingOrders.Concat(PendingOrders).Where(o => o.Id == report.OrderId).ToArray())
            {
                order.OrderState = report.State;
                if (report.State == TradingOrderState.Cancelled || report.State == TradingOrderState.Filled || report.State == TradingOrderState.Rejected)
                    WorkingOrders.Remove(order);
            }
            TraceInfo($"Transaction: {report.ToFormattedString()}");
            _orderChanged?.Invoke(this, new OrderChangedEventArgs
            {
                OrderNumber = report.OrderId.ToString(System.Globalization.CultureInfo.InvariantCulture),
                OrderState = report.State.ToPlatform(),
                LastChange = DateTime.Now,
            });
        }

        /// <summary>The account's working orders the broker has numbered.</summary>
        private List<RecoveredOrder> VerifyOpenedOrdersForAccount(IAccount account)
        {
            return _orderMapping.Values.Where(m => m != null && m.IsWorking() && m.Order.Account?.Name == account.Name).Select(m => m.Order).ToList();
        }

        private bool PositionCacheIsEmpty(IEnumerable<DatafeedPosition> positions, IInstrument instrument) => !positions.Any(p => p.Instrument == instrument);

        private bool PositionCacheIsEmpty(IInstrument instrument) => !_positionsCache.Values.Any(p => p.Instrument == instrument);

        private bool IsInstrumentUpdateRequested(IInstrument instrument) => PositionsUpdateRequest.Contains(instrument);

        private void UpdatePositionCacheForInstrument(DatafeedPosition position, IAccount account, IInstrument instrument)
        {
            _positionsCache.AddOrUpdate(position.PositionId, position);
        }

        /// <summary>A price the engine gives in the instrument's price format.</summary>
        private static double GetAdjustedPrice(double price, Instrument instrument) => instrument.GetPrice(price);

        /// <summary>The accounts the engine lists for the login.</summary>
        private void UpdateAccountInformation()
        {
            ExecuteSyncMessageWorker("ListAccounts", null, () => _api.listAccounts(), accounts =>
            {
                foreach (var account in accounts)
                    _accountMapping[account.accountName ?? account.accountId] = new RithmicAccount(account);
            });
        }

        private static RSystem FindMatchingSystem(string current, REngine api, string system)
        {
            return api.systems.FirstOrDefault(s => s.name == system) ?? new RSystem { name = system ?? current };
        }

        private static (string, string) TranslateOptionsInstrumentSymbol(IInstrument instrument) => (instrument.Symbol, instrument.Symbol);

        private (DateTime, DateTime) GetCorrectStartEndDate(DatafeedHistoryRequest request)
        {
            GetCorrectStartEndDt4HistRequest(request, out _, out var start, out var end);
            return (start, end);
        }

        /// <summary>Whether the bars of the request were asked for before (its bar key is kept).</summary>
        private bool CanLoadFromBarStore(DatafeedHistoryRequest request) => BarKeys.Any(k => k.Item1 == request.Instrument && k.Item2 == request.DataType && k.Item3 == request.Periodicity && k.Item4 == request.NumberOfBarsBack);

        private IBarStore GetBarStore(DatafeedHistoryRequest request) => new ValbeZa.Helper.BarStore(request.Instrument, request.TimeFrame);

        private void CallbackOnPendingModifyOperationResume(string orderNum) => TraceInfo($"{orderNum}: pending modification resumed");

        private void CallbackOnPendingOperation(string orderNum) => TraceInfo($"{orderNum}: operation pending");

        private void CallbackOnStatusChange(string orderNum, OrderStatus status) => MapTradingOrderState(orderNum, (OrderState)status);

        private void CallbackOnSequencedIdentifierChange(string orderNum, string identifier)
        {
            if (_orderMapping.TryGetValue(orderNum, out var mapped) && mapped != null)
                mapped.OrderNum = identifier;
        }

        private void CallbackOnOrderSent(string orderNum) => TraceInfo($"{orderNum}: sent");

        private void CallbackOnRecoveredNotificationEnd() => ProcessPendingOrders();

        private void CallbackOnTransaction(string orderNum, RResponse response) => TraceDetailedMessage(response);

        private void CallbackOnProblemResolved(string orderNum) => TraceInfo($"{orderNum}: problem resolved");

        /// <summary>The account and instrument services the order code asks.</summary>
        private sealed class RithmicServices
        {
            public RithmicServices(RithmicDatafeed datafeed)
            {
                AccountService = new AccountServiceImpl(datafeed);
                InstrumentService = new InstrumentServiceImpl(datafeed);
            }

            public AccountServiceImpl AccountService { get; }
            public InstrumentServiceImpl InstrumentService { get; }

            public sealed class AccountServiceImpl
            {
                private readonly RithmicDatafeed _datafeed;

                public AccountServiceImpl(RithmicDatafeed datafeed) => _datafeed = datafeed;

                /// <summary>The order as the engine takes a new one.</summary>
                public SubmitOrderParams SubmitOrder(ITradingOrder order)
                {
                    var instrument = _datafeed.InstrumentMapping(order.Instrument);
                    var orderBase = (TradingOrderBase)order;
                    var request = new SubmitOrderParams
                    {
                        userTag = order.Id.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        accountInfo = _datafeed._accountMapping[order.Account.Name],
                        instrument = instrument.MappedInstrumentParams,
                    };
                    switch (order.OrderType)
                    {
                        case com.omnesys.rapi.OrderType.Limit: request.limitOrderParams = BuildLimitOrderParams(orderBase, instrument); break;
                        case com.omnesys.rapi.OrderType.StopMarket: request.stopMarketOrderParams = BuildStopMarketOrderParams(orderBase, instrument); break;
                        case com.omnesys.rapi.OrderType.StopLimit: request.stopLimitOrderParams = BuildStopLimitOrderParams(orderBase, instrument); break;
                        default: request.marketOrderParams = BuildMarketOrderParams(orderBase, instrument); break;
                    }
                    return request;
                }

                /// <summary>The session's state of an order the platform reports in its own state.</summary>
                public TradingOrderState TranslateFromPurchasedOrderState(OrderState state) => ((OrderStatus)state).ToSession();
            }

            public sealed class InstrumentServiceImpl
            {
                private readonly RithmicDatafeed _datafeed;

                public InstrumentServiceImpl(RithmicDatafeed datafeed) => _datafeed = datafeed;

                /// <summary>The contracts of the instruments the session maps, by full name.</summary>
                public Dictionary<string, ContractSpecification> ContractSpecifications
                {
                    get
                    {
                        lock (_datafeed._mapping)
                            return _datafeed._mapping.Values.Select(m => m.Instrument.ContractSpecification).GroupBy(c => c.FullName).ToDictionary(g => g.Key, g => g.First());
                    }
                }
            }
        }
    }

    /// <summary>The context an order waits in.</summary>
    public sealed class Concurrent
    {
        public static readonly Concurrent Default = new Concurrent();
    }

    /// <summary>The engine's callbacks the session gets.</summary>
    public sealed class RithmicApiCallback
    {
    }

    public static class RithmicDatafeedCallbacks
    {
        /// <summary>The instruments the engine makes available, and their changes.</summary>
        public sealed class RithmicCallbackHandler
        {
            public static RithmicCallbackHandler Instance { get; } = new RithmicCallbackHandler();

            public AvailableInstrumentList AvailableInstruments { get; } = new AvailableInstrumentList();
        }

        public sealed class AvailableInstrumentList
        {
            public event EventHandler<InstrumentChangedEventArgs> CollectionChanged;

            public void Raise(InstrumentChangedEventArgs args) => CollectionChanged?.Invoke(this, args);
        }
    }
}
