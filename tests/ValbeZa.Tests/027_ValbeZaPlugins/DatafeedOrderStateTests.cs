using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Moq;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;
using static ValbeZa.Tests.MetnorneTix5.MetnorneTix5DatafeedTests;

namespace ValbeZa.Tests.Plugins
{
    public class DatafeedOrderStateTests
    {
        /// <summary>
        /// An order on an instrument the terminal doesn't trade is announced by the MT5 datafeed (the
        /// terminal a stand-in) in the state it was submitted with, under a temporary number, and then rejected.
        /// </summary>
        [Fact]
        public void OrderTheTerminalCannotTradeIsAnnouncedWithItsDetails()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-ordstate-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[] { "Symbol,Time,Open,High,Low,Close,Volume", "EURUSD,2024-03-04 09:00,1.0800,1.0850,1.0790,1.0840,1000" });
            int expertPort = FreePort(), servicePort = FreePort();
            using (new Mt5TerminalServer.Mt5TerminalServer(csv, 7001234, expertPort, servicePort))
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
                var manager = (IDatafeedManager)core.GetPluginById(new Guid("DEF4A0DA-18F3-4505-97EA-5A70577C90AF"));
                var connection = new AccountConnection
                {
                    ConnectionName = "MT5",
                    DatafeedManager = manager,
                    DatafeedParameters = new DatafeedConnectParameters
                    {
                        { "Host", "localhost" }, { "Port", expertPort }, { "MTAlroniaConnectorPort", servicePort },
                    },
                    IsActiveDataFeedProvider = true,
                };
                Pump(core.RealtimeManager.ConnectDatafeedAsync(connection, true, false));
                var feed = core.RealtimeManager.GetDatafeed(connection);
                Pump(Task.Run(() =>
                {
                    while (feed.ConnectionStatus != DatafeedConnectionStatus.Connected)
                        Thread.Sleep(50);
                }));

                var instrument = new Instrument(core) { Symbol = "NOTMT5" };
                var order = new Mock<ITradingOrder>();
                order.Setup(o => o.Id).Returns(42);
                order.Setup(o => o.Instrument).Returns(instrument);
                order.Setup(o => o.Quantity).Returns(3);
                order.Setup(o => o.Price).Returns(12.5);
                order.Setup(o => o.Type).Returns(OrderType.Limit);
                order.Setup(o => o.OrderDirection).Returns(OrderDirection.Sell);
                TradingOrderState announced = null;
                OrderChangedEventArgs change = null;
                var orders = (IDatafeedOrders)feed;
                orders.NewOrder += (sender, e) => announced = e.OrderState;
                orders.OrderChanged += (sender, e) => change = e;

                orders.SubmitOrder(order.Object);

                Assert.Equal(42, announced.Id);
                Assert.Same(instrument, announced.Instrument);
                Assert.Equal(3, announced.Quantity);
                Assert.Equal(12.5, announced.Price);
                Assert.Equal(OrderType.Limit, announced.Type);
                Assert.Equal(OrderDirection.Sell, announced.OrderDirection);
                Assert.Equal(OrderState.Created, announced.State);
                Assert.Equal(announced.OrderNumber, change.OrderNumber);
                Assert.Equal(OrderState.Rejected, change.OrderState);
            }
        }
    }
}
