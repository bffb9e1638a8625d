using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.MetnorneTix5
{
    public class MetnorneTix5DatafeedTests
    {
        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The test's thread is the main window's: it runs the window's messages (the connector's steps invoked on
        /// the UI) while it waits.
        /// </summary>
        internal static void Pump(Task task)
        {
            var deadline = DateTime.Now.AddSeconds(30);
            while (!task.IsCompleted && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(task.IsCompleted);
        }

        private static T Pump<T>(Task<T> task)
        {
            Pump((Task)task);
            return task.Result;
        }

        /// <summary>
        /// The connector (created by the core) connects to the terminal stand-in on the host and ports of its connect
        /// parameters, and the history manager gets the day bars the terminal groups from its file.
        /// </summary>
        [Fact]
        public void ConnectsToTheTerminalAndLoadsDailyBars()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-mt5-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[]
            {
                "Symbol,Time,Open,High,Low,Close,Volume",
                "EURUSD,2024-03-04 09:00,1.0800,1.0850,1.0790,1.0840,1000",
                "EURUSD,2024-03-05 09:00,1.0840,1.0870,1.0820,1.0860,500",
                "EURUSD,2024-03-05 15:00,1.0860,1.0880,1.0810,1.0830,700",
            });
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
                Assert.True(connection.IsConnectedAsDatafeed);
                // The connector imports the terminal's symbols as instruments named after the broker's server
                // ("Local-Demo"), mapped to the terminal's symbol.
                Instrument eurusd = null;
                var feed = core.RealtimeManager.GetDatafeed(connection);
                Pump(Task.Run(() =>
                {
                    while ((eurusd = core.InstrumentManager.GetInstrument("EURUSD.LOCAL")) == null || feed.ConnectionStatus != DatafeedConnectionStatus.Connected)
                        Thread.Sleep(50);
                }));
                Assert.Equal("EURUSD", eurusd.GetMapItem(manager.Id).Symbol);

                var days = Pump(core.HistoryManager.GetHistoryAsync(new DatafeedHistoryRequest(eurusd,
                    new TimeFrame(DatafeedHistoryPeriodicity.Day, 1), new DateTime(2024, 3, 4), new DateTime(2024, 3, 5))));

                Assert.Equal(new[] { new DateTime(2024, 3, 4), new DateTime(2024, 3, 5) }, days.Select(b => b.Timestamp));
                Assert.Equal(new[] { 1.0840, 1.0830 }, days.Select(b => b.Close));
                Assert.Equal(1.0880, days[1].High);
            }
        }

        /// <summary>
        /// A Level 2 subscription (a Super DOM opened on the instrument) makes the connector add the symbol's market
        /// book on the terminal; the terminal's answer leaves the connection connected.
        /// </summary>
        [Fact]
        public void Level2SubscriptionLeavesTheConnectionConnected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-mt5-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[] { "Symbol,Time,Open,High,Low,Close,Volume", "EURUSD,2024-03-04 09:00,1.0800,1.0850,1.0790,1.0840,1000" });
            int expertPort = FreePort(), servicePort = FreePort();
            using (new Mt5TerminalServer.Mt5TerminalServer(csv, 7001234, expertPort, servicePort))
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
                var connection = new AccountConnection
                {
                    ConnectionName = "MT5",
                    DatafeedManager = (IDatafeedManager)core.GetPluginById(new Guid("DEF4A0DA-18F3-4505-97EA-5A70577C90AF")),
                    DatafeedParameters = new DatafeedConnectParameters
                    {
                        { "Host", "localhost" }, { "Port", expertPort }, { "MTAlroniaConnectorPort", servicePort },
                    },
                    IsActiveDataFeedProvider = true,
                };
                Pump(core.RealtimeManager.ConnectDatafeedAsync(connection, true, false));
                Instrument eurusd = null;
                var feed = core.RealtimeManager.GetDatafeed(connection);
                Pump(Task.Run(() =>
                {
                    while ((eurusd = core.InstrumentManager.GetInstrument("EURUSD.LOCAL")) == null || feed.ConnectionStatus != DatafeedConnectionStatus.Connected)
                        Thread.Sleep(50);
                }));
                var statuses = new System.Collections.Concurrent.ConcurrentQueue<DatafeedConnectionStatus>();
                feed.ConnectionStatusChanged += (s, e) => statuses.Enqueue(feed.ConnectionStatus);

                // The connector sends its subscriptions on its one-second timer.
                core.RealtimeManager.SubscribeLevel2(eurusd, u => { });
                Pump(Task.Delay(3000));

                Assert.Empty(statuses);
                Assert.Equal(DatafeedConnectionStatus.Connected, feed.ConnectionStatus);
            }
        }

        /// <summary>
        /// An order placed on the MT5 account (the connection its broker) goes to the terminal, which refuses it: the
        /// order ends rejected with the terminal's code, and the connection stays connected. Its volume is its quantity
        /// over the contract size the import put on the mapping.
        /// </summary>
        [Fact]
        public void OrderOnTheMt5AccountIsRejectedAndTheConnectionStaysConnected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-mt5-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[] { "Symbol,Time,Open,High,Low,Close,Volume", "EURUSD,2024-03-04 09:00,1.0800,1.0850,1.0790,1.0840,1000" });
            int expertPort = FreePort(), servicePort = FreePort();
            using (new Mt5TerminalServer.Mt5TerminalServer(csv, 7001234, expertPort, servicePort))
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
                var connection = new AccountConnection
                {
                    ConnectionName = "MT5",
                    DatafeedManager = (IDatafeedManager)core.GetPluginById(new Guid("DEF4A0DA-18F3-4505-97EA-5A70577C90AF")),
                    DatafeedParameters = new DatafeedConnectParameters
                    {
                        { "Host", "localhost" }, { "Port", expertPort }, { "MTAlroniaConnectorPort", servicePort },
                    },
                    IsActiveDataFeedProvider = true,
                    IsActiveBroker = true,
                };
                Pump(core.RealtimeManager.ConnectDatafeedAsync(connection, true, false));
                Instrument eurusd = null;
                var feed = core.RealtimeManager.GetDatafeed(connection);
                Pump(Task.Run(() =>
                {
                    while ((eurusd = core.InstrumentManager.GetInstrument("EURUSD.LOCAL")) == null || feed.ConnectionStatus != DatafeedConnectionStatus.Connected)
                        Thread.Sleep(50);
                }));
                var statuses = new System.Collections.Concurrent.ConcurrentQueue<DatafeedConnectionStatus>();
                feed.ConnectionStatusChanged += (s, e) => statuses.Enqueue(feed.ConnectionStatus);

                var order = core.TradingManager.SubmitOrder(new Order4Place
                {
                    Instrument = eurusd, OrderDirection = OrderDirection.Buy, Quantity = 1, Type = OrderType.Market, Mode = OrderMode.Direct, Tif = TimeInForce.Day
                }, true);
                Assert.Same(feed, order.Account.Datafeed);
                Pump(Task.Run(() =>
                {
                    for (var deadline = DateTime.Now.AddSeconds(10); order.State != OrderState.Rejected && DateTime.Now < deadline; )
                        Thread.Sleep(50);
                }));
                Pump(Task.Delay(1000));

                Assert.Equal(OrderState.Rejected, order.State);
                Assert.Contains("TRADE_RETCODE_REJECT", order.DatafeedMessage);
                Assert.Empty(statuses);
                Assert.Equal(DatafeedConnectionStatus.Connected, feed.ConnectionStatus);
                // The order's volume is its quantity over the terminal's contract size (1 here), not Infinity.
                var volume = feed.GetType().GetMethod("GetMT5VolumeFromQuantity", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(feed, new object[] { eurusd, order.Quantity });
                Assert.Equal(1.0, (double)volume);
            }
        }

        /// <summary>
        /// A stop-limit order goes to the terminal with its stop as the trigger price and its limit as the price of
        /// the limit order placed when the stop is hit (MqlTradeRequest's Price and Stoplimit).
        /// </summary>
        [Fact]
        public void StopLimitOrderGoesToTheTerminalWithItsStopAsPriceAndItsLimitAsStoplimit()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-mt5-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[] { "Symbol,Time,Open,High,Low,Close,Volume", "EURUSD,2024-03-04 09:00,1.0800,1.0850,1.0790,1.0840,1000" });
            int expertPort = FreePort(), servicePort = FreePort();
            using (var terminal = new Mt5TerminalServer.Mt5TerminalServer(csv, 7001234, expertPort, servicePort))
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
                var connection = new AccountConnection
                {
                    ConnectionName = "MT5",
                    DatafeedManager = (IDatafeedManager)core.GetPluginById(new Guid("DEF4A0DA-18F3-4505-97EA-5A70577C90AF")),
                    DatafeedParameters = new DatafeedConnectParameters
                    {
                        { "Host", "localhost" }, { "Port", expertPort }, { "MTAlroniaConnectorPort", servicePort },
                    },
                    IsActiveDataFeedProvider = true,
                    IsActiveBroker = true,
                };
                Pump(core.RealtimeManager.ConnectDatafeedAsync(connection, true, false));
                Instrument eurusd = null;
                var feed = core.RealtimeManager.GetDatafeed(connection);
                Pump(Task.Run(() =>
                {
                    while ((eurusd = core.InstrumentManager.GetInstrument("EURUSD.LOCAL")) == null || feed.ConnectionStatus != DatafeedConnectionStatus.Connected)
                        Thread.Sleep(50);
                }));

                core.TradingManager.SubmitOrder(new Order4Place
                {
                    Instrument = eurusd, OrderDirection = OrderDirection.Buy, Quantity = 1, Type = OrderType.StopLimit, Price = 1.12,
                    StopPrice = 1.10, Mode = OrderMode.Direct, Tif = TimeInForce.Day
                }, true);
                MtApi5.MqlTradeRequest request = null;
                Pump(Task.Run(() =>
                {
                    for (var deadline = DateTime.Now.AddSeconds(10); !terminal.TradeRequests.TryPeek(out request) && DateTime.Now < deadline; )
                        Thread.Sleep(50);
                }));

                Assert.Equal((1.10, 1.12), (request.Price, request.Stoplimit));
            }
        }
    }
}
