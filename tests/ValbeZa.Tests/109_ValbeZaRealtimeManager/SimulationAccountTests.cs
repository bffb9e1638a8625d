using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Moq;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using ValbeZa.RealtimeManager.SimulateDatafeed;
using Xunit;

namespace ValbeZa.Tests.RealtimeManager
{
    public class SimulationAccountTests
    {
        /// <summary>
        /// The core creates the realtime manager and the simulation account; the account connects
        /// through the realtime manager and fills a market order at the instrument's current price,
        /// which a connected datafeed quotes.
        /// </summary>
        [Fact]
        public void ConnectsAndFillsMarketOrderAtCurrentPrice()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-sim-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var realtime = core.RealtimeManager;
            var simulation = core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810")) as SimulationAccountDatafeedManager;
            Assert.NotNull(realtime);
            Assert.NotNull(simulation);

            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC" };
            var quotes = new QuotesManager(core);
            realtime.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = quotes }, true, false).Wait();
            var account = new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation };
            realtime.ConnectDatafeedAsync(account, true, false).Wait();

            var broker = (SimulationAccountDatafeed)realtime.GetDatafeed(account);
            Assert.Equal(DatafeedConnectionStatus.Connected, broker.ConnectionStatus);

            var changes = new List<OrderChangedEventArgs>();
            broker.OrderChanged += (s, e) => changes.Add(e);
            var order = new Mock<ITradingOrder>();
            order.SetupGet(o => o.Id).Returns(7);
            order.SetupGet(o => o.Instrument).Returns(instrument);
            order.SetupGet(o => o.Type).Returns(OrderType.Market);
            order.SetupGet(o => o.OrderDirection).Returns(OrderDirection.Buy);
            order.SetupGet(o => o.Quantity).Returns(100);
            broker.SubmitOrder(order.Object);

            var fill = changes.Single(c => c.OrderState == OrderState.Filled);
            Assert.Equal(101.25, fill.FilledPrice);
            Assert.Equal(100, fill.FilledQuantity);
            Assert.Equal("7", fill.OrderNumber);
        }

        /// <summary>A datafeed that quotes every instrument it is subscribed to at 101.25.</summary>
        private sealed class QuotesManager : DatafeedManagerBase
        {
            private readonly ICore _core;
            public QuotesManager(ICore core) { _core = core; Init(core); }
            public override Guid Id => new Guid("6A1D1B3E-9F0C-4E57-8B2A-5C3D7E9F1A24");
            public override string Name => "Quotes";
            public override bool IsDatafeedProvider => true;
            public override IDatafeed CreateDatafeed(AccountConnection accountConnection) => new QuotesDatafeed(this, accountConnection);
            public override IDatafeedConnectParamsControl CreateConnectParamsControl() => null;
        }

        private sealed class QuotesDatafeed : DatafeedBase, IDatafeedLevel1
        {
            public QuotesDatafeed(IDatafeedManager manager, AccountConnection connection) : base(manager, connection) { }
            public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }
            public override event EventHandler<EventArgs> ConnectionStatusChanged;
            public override event EventHandler<EventArgs> ReconnectRequested;
            public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;
            public event EventHandler<Level1QuoteEventArgs> NewQuote;
            public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
            public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;
            public override void Initialize(DatafeedConnectParameters connectParams) { }
            public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection) => ConnectionStatus = DatafeedConnectionStatus.Connected;
            public override void Disconnect(bool isManualDisconnect) => ConnectionStatus = DatafeedConnectionStatus.Disconnected;
            public void Subscribe(Instrument instrument) =>
                NewQuote?.Invoke(this, new Level1QuoteEventArgs(new PersistentLevel1Quote(instrument, 101.5, 101.0, 101.25, 10, 10, 1000, DateTime.Now)));
            public SubscribeType UnSubscribe(Instrument instrument) => default(SubscribeType);
        }
    }
}
