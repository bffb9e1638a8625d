using System;
using System.Collections.Concurrent;
using Moq;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.XTB
{
    public class XtbDatafeedTests
    {
        private static readonly Guid XtbId = new Guid("1757BA7B-FFEB-4732-9782-50BA5D3821E0");

        private static string WriteBars(string root)
        {
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[]
            {
                "Symbol,Time,Open,High,Low,Close,Volume",
                "EURUSD,2024-03-04 09:30,1.08,1.09,1.07,1.085,1000",
                "EURUSD,2024-03-05 09:30,1.085,1.1,1.08,1.09,600",
                "EURUSD,2024-03-05 09:31,1.09,1.12,1.085,1.11,500",
                "EURUSD,2024-03-06 09:30,1.11,1.13,1.1,1.12,1200",
            });
            return csv;
        }

        /// <summary>
        /// Starts a core and connects the XTB feed (created by the core) through the realtime manager
        /// to the stand-in, the demo server's setting pointed at it.
        /// </summary>
        private static ACore Connect(string root, int port, string password, out AccountConnection connection)
        {
            xAPI.Sync.Servers.DEMO = new xAPI.Sync.Server("127.0.0.1", port, "Demo");
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            connection = new AccountConnection
            {
                ConnectionName = "XTB",
                DatafeedManager = (IDatafeedManager)core.GetPluginById(XtbId),
                DatafeedParameters = new DatafeedConnectParameters
                {
                    { "Login", "1000" }, { "Password", password }, { "IsDemo", "True" }, { "GetQuotesMethod", "Ask" }, { "QuotesInterval", "200" },
                },
                IsActiveDataFeedProvider = true,
            };
            core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();
            return core;
        }

        /// <summary>
        /// Connected with the stand-in's credentials, a Level 1 subscriber gets the tick prices the
        /// stand-in gives, bar after bar of the file.
        /// </summary>
        [Fact]
        public void ConnectsAndQuotesReachALevel1Subscriber()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-xtb-" + Guid.NewGuid().ToString("N"));
            using (var server = new XtbServer.XtbServer(WriteBars(root), "1000", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Port, "secret", out connection);
                Assert.True(connection.IsConnectedAsDatafeed);
                var quotes = new ConcurrentQueue<Level1Quote>();
                core.RealtimeManager.SubscribeLevel1(new Instrument(core) { Symbol = "EURUSD", Name = "EURUSD" }, quotes.Enqueue);

                var deadline = DateTime.Now.AddSeconds(20);
                while (quotes.Count < 2 && DateTime.Now < deadline)
                    Thread.Sleep(100);
                Assert.Equal(new[] { 1.085, 1.09 }, quotes.Take(2).Select(q => q.LastPrice));
            }
        }

        /// <summary>
        /// The history manager gets the day bars that the stand-in's chart range answer holds, built
        /// from the file's minute rows, and keeps them in the history database.
        /// </summary>
        [Fact]
        public void HistoryManagerLoadsTheStandInsDailyBars()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-xtb-" + Guid.NewGuid().ToString("N"));
            using (var server = new XtbServer.XtbServer(WriteBars(root), "1000", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Port, "secret", out connection);

                var days = core.HistoryManager.GetHistoryAsync(new DatafeedHistoryRequest(new Instrument(core) { Symbol = "EURUSD", Name = "EURUSD" },
                    new TimeFrame(DatafeedHistoryPeriodicity.Day, 1), new DateTime(2024, 3, 5), new DateTime(2024, 3, 6))).Result;

                Assert.Equal(new[] { new DateTime(2024, 3, 5), new DateTime(2024, 3, 6) }, days.Select(b => b.Timestamp));
                Assert.Equal(new[] { 1.11, 1.12 }, days.Select(b => b.Close));
                Assert.Equal(1.12, days[0].High);
                Assert.Equal(1100, days[0].Volume);
                Assert.NotEmpty(Directory.GetFiles(Path.Combine(root, "Data"), "Bars EURUSD*Day*", SearchOption.AllDirectories));
            }
        }

        /// <summary>
        /// A history request the stand-in refuses (a symbol it doesn't know) fails, and its range is not
        /// stored as loaded: the same request goes to the server again.
        /// </summary>
        [Fact]
        public void RefusedHistoryRequestIsSentAgain()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-xtb-" + Guid.NewGuid().ToString("N"));
            using (var server = new XtbServer.XtbServer(WriteBars(root), "1000", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Port, "secret", out connection);
                var request = new DatafeedHistoryRequest(new Instrument(core) { Symbol = "XYZ", Name = "XYZ" },
                    new TimeFrame(DatafeedHistoryPeriodicity.Day, 1), new DateTime(2024, 3, 5), new DateTime(2024, 3, 6));

                Assert.Throws<AggregateException>(() => core.HistoryManager.GetHistoryAsync(request).Result);
                Assert.Throws<AggregateException>(() => core.HistoryManager.GetHistoryAsync(request).Result);

                var log = Directory.GetFiles(core.GetLogsDirectory(), "*.log").SelectMany(ReadShared);
                Assert.Equal(2, log.Count(l => l.Contains("Symbol does not exist for given account: XYZ")));
            }
        }

        private static System.Collections.Generic.IEnumerable<string> ReadShared(string path)
        {
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split('\n');
        }

        /// <summary>
        /// An order sent through the feed works under the server's order number and is cancelled by
        /// it; an order for a symbol the server doesn't know is rejected with its message.
        /// </summary>
        [Fact]
        public void OrdersAreSentCancelledOrRejected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-xtb-" + Guid.NewGuid().ToString("N"));
            using (var server = new XtbServer.XtbServer(WriteBars(root), "1000", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Port, "secret", out connection);
                var broker = (IDatafeedOrders)core.RealtimeManager.GetDatafeed(connection);
                var changes = new BlockingCollection<OrderChangedEventArgs>();
                broker.OrderChanged += (s, e) => changes.Add(e);
                Func<string, Mock<ITradingOrder>> limitBuy = symbol =>
                {
                    var order = new Mock<ITradingOrder>();
                    order.SetupGet(o => o.Id).Returns(7);
                    order.SetupGet(o => o.Instrument).Returns(new Instrument(core) { Symbol = symbol, Name = symbol });
                    order.SetupGet(o => o.Type).Returns(OrderType.Limit);
                    order.SetupGet(o => o.OrderDirection).Returns(OrderDirection.Buy);
                    order.SetupGet(o => o.Quantity).Returns(1);
                    order.SetupGet(o => o.Price).Returns(1.08);
                    return order;
                };

                var placed = limitBuy("EURUSD");
                broker.SubmitOrder(placed.Object);
                Assert.True(changes.TryTake(out var working, TimeSpan.FromSeconds(20)));
                Assert.Equal(OrderState.Working, working.OrderState);
                Assert.Equal("1", working.NewOrderNumber);

                placed.SetupGet(o => o.OrderNumber).Returns(working.NewOrderNumber);
                broker.CancelOrder(placed.Object);
                Assert.True(changes.TryTake(out var cancelled, TimeSpan.FromSeconds(20)));
                Assert.Equal(OrderState.Cancelled, cancelled.OrderState);

                broker.SubmitOrder(limitBuy("XYZ").Object);
                Assert.True(changes.TryTake(out var rejected, TimeSpan.FromSeconds(20)));
                Assert.Equal(OrderState.Rejected, rejected.OrderState);
                Assert.Contains("Symbol does not exist", rejected.DatafeedMessage);
            }
        }

        /// <summary>
        /// A password the stand-in refuses: the connect fails with the server's refusal and the feed
        /// stays disconnected.
        /// </summary>
        [Fact]
        public void RefusedLoginLeavesTheFeedDisconnected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-xtb-" + Guid.NewGuid().ToString("N"));
            using (var server = new XtbServer.XtbServer(WriteBars(root), "1000", "secret"))
            {
                AccountConnection connection = null;
                var error = Assert.Throws<AggregateException>(() => Connect(root, server.Port, "wrong", out connection));
                Assert.Contains("Invalid login or password", error.InnerException.Message);
                Assert.False(connection.IsConnectedAsDatafeed);
            }
        }

        /// <summary>
        /// The connect dialog's OK takes the panel's settings only with a login and a password.
        /// </summary>
        [Fact]
        public void ConnectPanelWantsLoginAndPassword()
        {
            var panel = new ValbeZa.LORRORIX.Managers.LorrorixDatafeedManager().CreateConnectParamsControl();
            panel.ConnectParameters = new DatafeedConnectParameters { { "Login", "1000" }, { "Password", "" } };
            Assert.False(panel.CheckIsValid());
            panel.ConnectParameters = new DatafeedConnectParameters { { "Login", " " }, { "Password", "secret" } };
            Assert.False(panel.CheckIsValid());
            panel.ConnectParameters = new DatafeedConnectParameters { { "Login", "1000" }, { "Password", "secret" } };
            Assert.True(panel.CheckIsValid());
        }
    }
}
