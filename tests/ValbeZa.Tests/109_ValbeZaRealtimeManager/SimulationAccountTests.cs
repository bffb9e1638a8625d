using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Moq;
using ValbeZa.Core;
using ValbeZa.Plugins;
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
            var quotes = new QuotesManager(core) { SubscribePrice = 101.25 };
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

        /// <summary>
        /// Limit and stop orders work until the price reaches them: a buy limit fills once the price
        /// falls to its limit, a sell stop once the price falls through its stop; a cancelled order
        /// never fills.
        /// </summary>
        [Fact]
        public void FillsLimitAndStopOrdersWhenThePriceReachesThem()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-sim-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var realtime = core.RealtimeManager;
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC" };
            var quotes = new QuotesManager(core) { SubscribePrice = 101 };
            realtime.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = quotes }, true, false).Wait();
            var account = new AccountConnection { ConnectionName = "Paper", DatafeedManager = (IDatafeedManager)core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810")) };
            realtime.ConnectDatafeedAsync(account, true, false).Wait();
            var broker = (SimulationAccountDatafeed)realtime.GetDatafeed(account);
            var fills = new Dictionary<string, double>();
            broker.OrderChanged += (s, e) => { if (e.OrderState == OrderState.Filled) fills[e.OrderNumber] = e.FilledPrice; };

            var buyLimit = CreateOrder(1, instrument, OrderType.Limit, OrderDirection.Buy, price: 100);
            var sellStop = CreateOrder(2, instrument, OrderType.Stop, OrderDirection.Sell, stopPrice: 99);
            var cancelled = CreateOrder(3, instrument, OrderType.Limit, OrderDirection.Buy, price: 100.5);
            broker.SubmitOrder(buyLimit);
            broker.SubmitOrder(sellStop);
            broker.SubmitOrder(cancelled);
            broker.CancelOrder(cancelled);
            Assert.Empty(fills);

            quotes.Datafeed.Push(instrument, 99.8, DateTime.Now);
            Assert.Equal(new Dictionary<string, double> { { "1", 99.8 } }, fills);
            quotes.Datafeed.Push(instrument, 98.9, DateTime.Now);
            Assert.Equal(new Dictionary<string, double> { { "1", 99.8 }, { "2", 98.9 } }, fills);
        }

        /// <summary>
        /// Trading > Add New Account shows the simulation account's parameter panel: a new account starts
        /// valid with its defaults, the currency picked there and the starting cash are the account's once connected,
        /// an account with no cash is refused, and an existing account's parameters come back into the panel.
        /// </summary>
        [Fact]
        public void ParameterPanelGivesTheAccountItsCurrencyAndRefusesNoCash()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-sim-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var simulation = (IDatafeedManager)core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810"));
            using (var panel = (DatafeedConnectParamsControlBase)simulation.CreateConnectParamsControl())
            {
                panel.SetUpDefaults(new AccountConnection { DatafeedManager = simulation, ConnectionName = "Paper" });
                Assert.True(panel.CheckIsValid());
                var parameters = panel.ConnectParameters;
                Assert.Equal(Currencies.USD, parameters[SimulationConnectParametersConsts.Currency]);
                parameters[SimulationConnectParametersConsts.Currency] = Currencies.EUR;
                parameters[SimulationConnectParametersConsts.TriggerOn] = SimulationConnectParametersConsts.TriggerOnLast;

                var account = new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation, DatafeedParameters = parameters };
                core.RealtimeManager.ConnectDatafeedAsync(account, true, false).Wait();
                var broker = (SimulationAccountDatafeed)core.RealtimeManager.GetDatafeed(account);
                Assert.Equal(Currencies.EUR, broker.GetAccounts().Single().Currency);
                Assert.Equal(100000d, broker.GetAccounts().Single().AccountValues[AccountItem.CashValue]);

                panel.SetUpDefaults(account);
                Assert.Equal(parameters, panel.ConnectParameters);

                parameters[SimulationConnectParametersConsts.CashValue] = 0d;
                panel.ConnectParameters = parameters;
                Assert.False(panel.CheckIsValid());
            }
        }

        private static ITradingOrder CreateOrder(int id, Instrument instrument, OrderType type, OrderDirection direction, double price = 0, double stopPrice = 0)
        {
            var order = new Mock<ITradingOrder>();
            order.SetupGet(o => o.Id).Returns(id);
            order.SetupGet(o => o.Instrument).Returns(instrument);
            order.SetupGet(o => o.Type).Returns(type);
            order.SetupGet(o => o.OrderDirection).Returns(direction);
            order.SetupGet(o => o.Price).Returns(price);
            order.SetupGet(o => o.StopPrice).Returns(stopPrice);
            order.SetupGet(o => o.Quantity).Returns(10);
            return order.Object;
        }
    }
}
