using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Plugins.Tasks;
using ValbeZa.RealtimeManager.SimulateDatafeed;
using Xunit;

namespace ValbeZa.Tests.TradingManager
{
    /// <summary>
    /// The core's trading manager trades through the simulation account, which fills at the prices a
    /// quotes datafeed gives.
    /// </summary>
    public class TradingManagerTests
    {
        private readonly ACore _core = new ACore();
        private readonly Instrument _instrument;
        private QuotesDatafeed _quotes;

        public TradingManagerTests()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-trading-" + Guid.NewGuid().ToString("N"));
            _core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            _instrument = new Instrument(_core) { Symbol = "ABC", Name = "ABC", PointValue = 1 };
            _quotes = ConnectPaper(_core, _instrument, 100);
        }

        /// <summary>
        /// Connects a quotes datafeed and the simulation account "Paper", and quotes the instrument at the price.
        /// </summary>
        internal static QuotesDatafeed ConnectPaper(ICore core, Instrument instrument, double price)
        {
            var realtime = core.RealtimeManager;
            var quotesConnection = new AccountConnection { ConnectionName = "Quotes", DatafeedManager = new QuotesManager(core) };
            realtime.ConnectDatafeedAsync(quotesConnection, true, false).Wait();
            var quotes = (QuotesDatafeed)realtime.GetDatafeed(quotesConnection);
            var simulation = core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810")) as SimulationAccountDatafeedManager;
            realtime.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            quotes.Quote(instrument, price);
            return quotes;
        }

        private ITradingOrder Place(OrderDirection direction, int quantity, OrderType type = OrderType.Market, double price = 0, Instrument instrument = null, IAccount account = null)
        {
            return _core.TradingManager.SubmitOrder(new Order4Place { Instrument = instrument ?? _instrument, Account = account, OrderDirection = direction, Quantity = quantity, Type = type, Price = price, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true);
        }

        [Fact]
        public void MarketOrderFillsAndOpensPositionAtAveragePrice()
        {
            var first = Place(OrderDirection.Buy, 10);
            _quotes.Quote(_instrument, 110);
            Place(OrderDirection.Buy, 10);

            Assert.Equal(OrderState.Filled, first.State);
            Assert.Equal("Paper", first.Account.Name);
            var position = _core.TradingManager.GetOpenedPosition(_instrument);
            Assert.Equal(20, position.Quantity);
            Assert.Equal(105, position.Price, 6);
            Assert.Equal(PositionType.Long, _core.TradingManager.GetOpenedTrade(_instrument).Type);
            _quotes.Quote(_instrument, 120);
            Assert.Equal((120 - 105) * 20, position.OpenProfitLoss, 6);
        }

        /// <summary>
        /// A disconnected account can't trade any more: its instrument's Buy/Sell and orders need a connected broker.
        /// </summary>
        [Fact]
        public void DisconnectedAccountCanNoLongerTrade()
        {
            Assert.True(_core.TradingManager.CanTrade(_instrument));
            var realtime = _core.RealtimeManager;
            realtime.DisconnectDatafeed(_core.TradingManager.CurrentDatafeeds.Single().AccountConnection, true);
            Assert.False(_core.TradingManager.CanTrade(_instrument));
        }

        /// <summary>
        /// When the default account's broker disconnects, an order goes to a broker still connected.
        /// </summary>
        [Fact]
        public void OrderGoesToAConnectedBrokerWhenTheDefaultAccountDisconnects()
        {
            var realtime = _core.RealtimeManager;
            var paper = _core.TradingManager.CurrentDatafeeds.Single().AccountConnection;
            var simulation = paper.DatafeedManager;
            realtime.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper2", DatafeedManager = simulation }, true, false).Wait();
            realtime.DisconnectDatafeed(paper, true);

            Assert.True(_core.TradingManager.CanTrade(_instrument));
            var order = Place(OrderDirection.Buy, 1);
            Assert.Equal("Paper2", order.Account.Name);
            Assert.Equal(OrderState.Filled, order.State);
        }

        /// <summary>
        /// An account holds a position and a trade per instrument: a second instrument on one account, and one instrument
        /// on a second account, are kept beside the first.
        /// </summary>
        [Fact]
        public void PositionsAreKeptPerAccountAndInstrument()
        {
            var paper = _core.TradingManager.CurrentDatafeeds.Single().AccountConnection;
            _core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper2", DatafeedManager = paper.DatafeedManager }, true, false).Wait();
            var other = new Instrument(_core) { Symbol = "XYZ", Name = "XYZ", PointValue = 1 };
            _quotes.Quote(other, 50);
            var paper2 = _core.TradingManager.GetAccount("Paper2");

            var first = Place(OrderDirection.Buy, 1);
            Place(OrderDirection.Buy, 2, instrument: other);
            Place(OrderDirection.Buy, 3, account: paper2);

            Assert.Equal(2, _core.TradingManager.GetOpenedPosition(first.Account, other).Quantity);
            Assert.Equal(3, _core.TradingManager.GetOpenedPosition(paper2, _instrument).Quantity);
            Assert.Equal(3, _core.TradingManager.GetOpenedPositions().Count());
            Assert.Equal(3, _core.TradingManager.GetOpenedTrades().Count());
        }

        [Fact]
        public void LimitOrderWaitsThenFillsWhenPriceCrosses()
        {
            var order = Place(OrderDirection.Buy, 5, OrderType.Limit, 95);
            _quotes.Quote(_instrument, 97);
            Assert.Equal(OrderState.Working, order.State);
            Assert.Null(_core.TradingManager.GetOpenedPosition(_instrument));

            _quotes.Quote(_instrument, 94.5);
            Assert.Equal(OrderState.Filled, order.State);
            Assert.Equal(5, _core.TradingManager.GetOpenedPosition(_instrument).Quantity);
        }

        [Fact]
        public void FlattenClosesPositionWithProfitOfPriceDifferenceTimesQuantity()
        {
            Place(OrderDirection.Sell, 4);
            _quotes.Quote(_instrument, 90);
            _core.TradingManager.Flat(_core.TradingManager.GetAccount(_instrument), _instrument);

            Assert.Null(_core.TradingManager.GetOpenedPosition(_instrument));
            Assert.Empty(_core.TradingManager.GetOpenedTrades());
            var trade = _core.TradingManager.GetTradesAsync(null, DateRangeFilterType.EntryTime, DateTime.MinValue, DateTime.MaxValue).Result.Single();
            Assert.Equal((100 - 90) * 4, trade.ClosedProfitLoss, 6);
            Assert.Equal(90, trade.ExitPrice, 6);
            Assert.Equal((PositionType.Flat, PositionType.Short), (trade.Type, trade.OriginType));
            Assert.Equal((100 - 90) * 4, trade.PrevState.ClosedProfitLoss, 6);
            // The trades panel's "Closed" filter goes by the time the trade closed.
            Assert.Same(trade, _core.TradingManager.GetTradesAsync(null, DateRangeFilterType.Closed, trade.LastChangeDateTime, DateTime.MaxValue).Result.Single());
            Assert.Equal((100 - 90) * 4, _core.TradingManager.GetTradeStates(trade).Single().ClosedProfitLoss, 6);
            Assert.Equal(2, _core.TradingManager.RegisteredOrders.Count(o => o.State == OrderState.Filled));
        }

        /// <summary>
        /// The trades panel's P/L in percent is a closed trade's profit against the account's cash: 40 on 10,000 is 0.4 %.
        /// </summary>
        [Fact]
        public void ClosedTradeGivesItsProfitInPercentOfTheAccountCash()
        {
            var paper = _core.TradingManager.CurrentDatafeeds.Single().AccountConnection;
            _core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper2", DatafeedManager = paper.DatafeedManager,
                DatafeedParameters = new DatafeedConnectParameters { { SimulationConnectParametersConsts.CashValue, 10000d } } }, true, false).Wait();
            var account = _core.TradingManager.GetAccount("Paper2");
            Place(OrderDirection.Sell, 4, account: account);
            _quotes.Quote(_instrument, 90);
            _core.TradingManager.Flat(account, _instrument);

            var trade = _core.TradingManager.GetTradesAsync(null, DateRangeFilterType.EntryTime, DateTime.MinValue, DateTime.MaxValue).Result.Single();
            Assert.Equal(0.4, trade.ClosedProfitLossPercent, 6);
        }

        /// <summary>
        /// Of two open trades on one account and instrument, removing the one the indexes left out keeps the other
        /// found by account and instrument.
        /// </summary>
        [Fact]
        public void RemovingASecondTradeOnAPairKeepsTheFirstFoundByThePair()
        {
            var account = _core.TradingManager.GetAccount("Paper");
            var open = Activator.CreateInstance(_core.TradingManager.GetType().Assembly.GetType("ValbeZa.TradingManager.OpenTrades`1").MakeGenericType(typeof(ValbeZa.Helper.TradingManager.Trade)));
            var first = new ValbeZa.Helper.TradingManager.Trade { Id = 1, Account = account, Instrument = _instrument };
            var second = new ValbeZa.Helper.TradingManager.Trade { Id = 2, Account = account, Instrument = _instrument };
            open.GetType().GetMethod("Add").Invoke(open, new object[] { first });
            open.GetType().GetMethod("Add").Invoke(open, new object[] { second });
            open.GetType().GetMethod("Remove").Invoke(open, new object[] { second });

            Assert.Same(first, open.GetType().GetMethod("GetTrade", new[] { typeof(IAccount), typeof(IInstrument) }).Invoke(open, new object[] { account, _instrument }));
        }

        /// <summary>The test's own licence state: the edition grants Flatten.</summary>
        private sealed class GrantedFlatten : FeatureBase
        {
            public override string Name => "Flatten";
            public override bool IsAvailable => true;
        }

        /// <summary>
        /// The Flatten hot key (F4 on action 18) checks the Flatten feature as Trading > Flatten does: under Free
        /// it is refused and the position stays; once the edition grants Flatten it flattens.
        /// </summary>
        [Fact]
        public void FlattenHotKeyIsRefusedWithoutTheFlattenFeature()
        {
            var trading = _core.TradingManager;
            _core.KeyboardManager.SetKeyAction(trading.TradingKeyboardCategory, Keys.F4, (int)TradingActions.FlattenTrade, "Flatten");
            Place(OrderDirection.Buy, 2);

            var refusal = Assert.Throws<InvalidOperationException>(() => trading.ProcessTradingKeys(Keys.F4, _instrument, null));
            Assert.Equal("The feature 'Flatten' is not available.", refusal.Message);
            Assert.Equal(2, trading.GetOpenedPosition(_instrument).Quantity);

            _core.FeatureManager.RegisterFeature(new GrantedFlatten());
            Assert.True(trading.ProcessTradingKeys(Keys.F4, _instrument, null));
            Assert.Null(trading.GetOpenedPosition(_instrument));
        }

        internal sealed class QuotesManager : DatafeedManagerBase
        {
            public QuotesManager(ICore core) { Init(core); }
            public override Guid Id => new Guid("0C4A6F2E-31D5-4B8E-A7C9-52E1F08D3B61");
            public override string Name => "Quotes";
            public override bool IsDatafeedProvider => true;
            public override IDatafeed CreateDatafeed(AccountConnection accountConnection) => new QuotesDatafeed(this, accountConnection);
            public override IDatafeedConnectParamsControl CreateConnectParamsControl() => null;
        }

        /// <summary>Quotes the price the test sets, last, bid and ask alike.</summary>
        internal sealed class QuotesDatafeed : DatafeedBase, IDatafeedLevel1
        {
            private double _price;
            public QuotesDatafeed(IDatafeedManager manager, AccountConnection connection) : base(manager, connection) { }
            public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }
            public override event EventHandler<EventArgs> ConnectionStatusChanged { add { } remove { } }
            public override event EventHandler<EventArgs> ReconnectRequested { add { } remove { } }
            public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow { add { } remove { } }
            public event EventHandler<Level1QuoteEventArgs> NewQuote;
            public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged { add { } remove { } }
            public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged { add { } remove { } }
            public override void Initialize(DatafeedConnectParameters connectParams) { }
            public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection) => ConnectionStatus = DatafeedConnectionStatus.Connected;
            public override void Disconnect(bool isManualDisconnect) => ConnectionStatus = DatafeedConnectionStatus.Disconnected;
            public void Subscribe(Instrument instrument) => Quote(instrument, _price);
            public SubscribeType UnSubscribe(Instrument instrument) => default(SubscribeType);

            public void Quote(Instrument instrument, double price, DateTime? time = null)
            {
                _price = price;
                NewQuote?.Invoke(this, new Level1QuoteEventArgs(new PersistentLevel1Quote(instrument, price, price, price, 10, 10, 1000, time ?? DateTime.Now)));
            }
        }
    }
}
