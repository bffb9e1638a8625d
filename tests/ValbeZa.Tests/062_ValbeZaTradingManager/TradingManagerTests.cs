using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using Xunit;

namespace ValbeZa.Tests.TradingManager
{
    /// <summary>
    /// The trading manager trades through a test broker that fills market orders at its current price and
    /// limit orders when the price reaches them.
    /// </summary>
    public class TradingManagerTests
    {
        private sealed class TestBroker : IDatafeedOrders
        {
            private readonly List<ITradingOrder> _working = new List<ITradingOrder>();
            public double Price = 100;

            public string Id { get; set; }
            public string Name { get { return "Test broker"; } }
            public IDatafeedManager DatafeedManager { get { return null; } }
            public AccountConnection AccountConnection { get; } = new AccountConnection { ConnectionName = "Test" };
            public DatafeedConnectParameters ConnectParameters { get { return null; } }
            public DatafeedConnectionStatus ConnectionStatus { get { return DatafeedConnectionStatus.Connected; } }
            public event EventHandler<EventArgs> ConnectionStatusChanged { add { } remove { } }
            public event EventHandler<EventArgs> ReconnectRequested { add { } remove { } }
            public event EventHandler<LimitsOverflowEventArgs> LimitsOverflow { add { } remove { } }
            public void Initialize(DatafeedConnectParameters connectParams) { }
            public void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection) { }
            public void Disconnect(bool isManualDisconnect) { }

            public void SubmitOrder(ITradingOrder order)
            {
                Raise(order, OrderState.Working, 0, 0);
                _working.Add(order);
                Quote(Price);
            }

            public void Quote(double price)
            {
                Price = price;
                foreach (var order in _working.ToList())
                {
                    var hit = order.Type == OrderType.Market ||
                              order.Type == OrderType.Limit && (order.OrderDirection == OrderDirection.Buy ? price <= order.Price : price >= order.Price);
                    if (!hit)
                        continue;
                    _working.Remove(order);
                    Raise(order, OrderState.Filled, order.Quantity, order.Type == OrderType.Market ? price : order.Price);
                }
            }

            private void Raise(ITradingOrder order, OrderState state, int filled, double price)
            {
                OrderChanged?.Invoke(this, new OrderChangedEventArgs { OrderNumber = order.OrderNumber, OrderState = state, FilledQuantity = filled, FilledPrice = price, LastChange = DateTime.Now });
            }

            public void ReplaceOrder(ITradingOrder order) { }
            public void CancelOrder(ITradingOrder order) { _working.Remove(order); Raise(order, OrderState.Cancelled, 0, 0); }
            public void CancelAllOrders(IAccount account) { }
            public IEnumerable<DatafeedAccount> GetAccounts() { return new[] { new DatafeedAccount { AccountNumber = "Sim101", Currency = Currencies.USD, IsDemo = true } }; }
            public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt) { return null; }
            public IList<RecoveredOrder> GetOpenedOrders(IAccount account) { return null; }
            public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce) { return true; }
            public double GetMargin(IAccount account, IInstrument instrument) { return 0; }
            public int GetStopDistance(IAccount account, IInstrument instrument) { return 0; }
            public int GetMinQuantity(IAccount account, IInstrument instrument) { return 1; }
            public int GetMaxQuantity(IAccount account, IInstrument instrument) { return int.MaxValue; }
            public int GetMinStepQuantity(IAccount account, IInstrument instrument) { return 1; }
            public int GetQuantityDivider(IAccount account, IInstrument instrument) { return 1; }
            public event EventHandler<OrderChangedEventArgs> OrderChanged;
            public event EventHandler<DatafeedOrderEventArgs> NewOrder { add { } remove { } }
            public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged { add { } remove { } }
        }

        private readonly TestBroker _broker = new TestBroker();
        private readonly ValbeZa.TradingManager.TradingManager _manager = new ValbeZa.TradingManager.TradingManager();
        private readonly Instrument _instrument = new Instrument(null) { Symbol = "TEST", Name = "TEST", PointValue = 1 };

        public TradingManagerTests()
        {
            _manager.Init(null);
            _manager.AddDatafeed(_broker);
        }

        private ITradingOrder Place(OrderDirection direction, int quantity, OrderType type = OrderType.Market, double price = 0)
        {
            return _manager.SubmitOrder(new Order4Place { Instrument = _instrument, OrderDirection = direction, Quantity = quantity, Type = type, Price = price, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true);
        }

        [Fact]
        public void MarketOrderFillsAndOpensPositionAtAveragePrice()
        {
            var first = Place(OrderDirection.Buy, 10);
            _broker.Price = 110;
            Place(OrderDirection.Buy, 10);

            Assert.Equal(OrderState.Filled, first.State);
            Assert.Equal("Sim101", first.Account.Name);
            var position = _manager.GetOpenedPosition(_instrument);
            Assert.Equal(20, position.Quantity);
            Assert.Equal(105, position.Price, 6);
            Assert.Equal(PositionType.Long, _manager.GetOpenedTrade(_instrument).Type);
        }

        [Fact]
        public void LimitOrderWaitsThenFillsWhenPriceCrosses()
        {
            var order = Place(OrderDirection.Buy, 5, OrderType.Limit, 95);
            _broker.Quote(97);
            Assert.Equal(OrderState.Working, order.State);
            Assert.Null(_manager.GetOpenedPosition(_instrument));

            _broker.Quote(94.5);
            Assert.Equal(OrderState.Filled, order.State);
            Assert.Equal(95, _manager.GetOpenedPosition(_instrument).Price, 6);
        }

        [Fact]
        public void FlattenClosesPositionWithProfitOfPriceDifferenceTimesQuantity()
        {
            Place(OrderDirection.Sell, 4);
            _broker.Price = 90;
            _manager.Flat(_manager.GetAccount(_instrument), _instrument);

            Assert.Null(_manager.GetOpenedPosition(_instrument));
            Assert.Empty(_manager.GetOpenedTrades());
            var trade = _manager.GetTradesAsync(null, DateRangeFilterType.EntryTime, DateTime.MinValue, DateTime.MaxValue).Result.Single();
            Assert.Equal((100 - 90) * 4, trade.ClosedProfitLoss, 6);
            Assert.Equal(90, trade.ExitPrice, 6);
            Assert.Equal(2, _manager.RegisteredOrders.Count(o => o.State == OrderState.Filled));
        }
    }
}
