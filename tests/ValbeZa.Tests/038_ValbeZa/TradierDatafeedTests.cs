using System;
using System.Collections.Concurrent;
using Moq;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Tradier
{
    public class TradierDatafeedTests
    {
        private static readonly Guid TradierId = new Guid("B8ED273E-249D-4419-97C2-19144C608558");

        private static string WriteBars(string root)
        {
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[]
            {
                "Symbol,Time,Open,High,Low,Close,Volume",
                "ABC,2024-03-04 09:30,10,12,9,11,1000",
                "ABC,2024-03-05 09:30,11,12,10,11.5,600",
                "ABC,2024-03-05 09:31,11.5,13,11,12.5,500",
                "ABC,2024-03-06 09:30,12.5,14,12,13,1200",
            });
            return csv;
        }

        /// <summary>
        /// Starts a core and connects the Tradier feed (created by the core) through the realtime
        /// manager to the stand-in, whose address is the connection's server address.
        /// </summary>
        private static ACore Connect(string root, string address, string token, out AccountConnection connection, string orderPollingMs = "")
        {
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            connection = new AccountConnection
            {
                ConnectionName = "Tradier",
                DatafeedManager = (IDatafeedManager)core.GetPluginById(TradierId),
                DatafeedParameters = new DatafeedConnectParameters { { "Environment", "Sandbox" }, { "AccessToken", token }, { "ApiEndpoint", address }, { "OrderPollingFrequencyMS", orderPollingMs } },
                IsActiveDataFeedProvider = true,
            };
            core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();
            return core;
        }

        private static Mock<ITradingOrder> LimitBuy(ACore core, string symbol)
        {
            var instrument = new Instrument(core) { Symbol = symbol, Name = symbol };
            return Mock.Get(Mock.Of<ITradingOrder>(o => o.Id == 7 && o.Instrument == instrument && o.Type == OrderType.Limit
                && o.OrderDirection == OrderDirection.Buy && o.Quantity == 10 && o.Price == 11.5));
        }

        /// <summary>The feed's tick history is the time-and-sales request's trades: each at its time, price and volume.</summary>
        [Fact]
        public void TicksComeFromTimeAndSales()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-tradier-" + Guid.NewGuid().ToString("N"));
            using (var server = new TradierServer.TradierServer(WriteBars(root), "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var feed = (IDatafeedTicks)core.RealtimeManager.GetDatafeed(connection);

                DatafeedTicksData ticks = null;
                var done = new ManualResetEventSlim();
                feed.AsyncGetTicks(3, new Instrument(core) { Symbol = "ABC", Name = "ABC" }, new DateTime(2024, 3, 5), new DateTime(2024, 3, 5, 23, 59, 0),
                    (f, id, data) => { ticks = data; done.Set(); });

                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
                Assert.Equal(new[] { new DateTime(2024, 3, 5, 9, 30, 0), new DateTime(2024, 3, 5, 9, 31, 0) }, ticks.Select(t => t.Timestamp).ToArray());
                Assert.Equal(new[] { 11.5, 12.5 }, ticks.Select(t => t.Price).ToArray());
                Assert.Equal(new[] { 600L, 500L }, ticks.Select(t => t.Volume).ToArray());
            }
        }

        /// <summary>
        /// Connected with the stand-in's token, the feed gives the history manager the days' bars
        /// that the stand-in builds from the CSV file's minute rows, and they reach the history
        /// database.
        /// </summary>
        [Fact]
        public void HistoryManagerLoadsTheStandInsDailyBars()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-tradier-" + Guid.NewGuid().ToString("N"));
            using (var server = new TradierServer.TradierServer(WriteBars(root), "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);

                var days = core.HistoryManager.GetHistoryAsync(new DatafeedHistoryRequest(new Instrument(core) { Symbol = "ABC", Name = "ABC" },
                    new TimeFrame(DatafeedHistoryPeriodicity.Day, 1), new DateTime(2024, 3, 5), new DateTime(2024, 3, 6))).Result;

                Assert.Equal(new[] { new DateTime(2024, 3, 5), new DateTime(2024, 3, 6) }, days.Select(b => b.Timestamp));
                Assert.Equal(new[] { 12.5, 13 }, days.Select(b => b.Close));
                Assert.Equal(13, days[0].High);
                Assert.Equal(1100, days[0].Volume);
                Assert.NotEmpty(Directory.GetFiles(Path.Combine(root, "Data"), "Bars ABC*Day*", SearchOption.AllDirectories));
            }
        }

        /// <summary>
        /// A history request the stand-in refuses (30-second bars: it serves no such interval) fails, and
        /// its range is not stored as loaded: the same request goes to the server again.
        /// </summary>
        [Fact]
        public void RefusedHistoryRequestIsSentAgain()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-tradier-" + Guid.NewGuid().ToString("N"));
            using (var server = new TradierServer.TradierServer(WriteBars(root), "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var request = new DatafeedHistoryRequest(new Instrument(core) { Symbol = "ABC", Name = "ABC" },
                    new TimeFrame(DatafeedHistoryPeriodicity.Second, 30), new DateTime(2024, 3, 5), new DateTime(2024, 3, 6));

                Assert.Throws<AggregateException>(() => core.HistoryManager.GetHistoryAsync(request).Result);
                Assert.Throws<AggregateException>(() => core.HistoryManager.GetHistoryAsync(request).Result);

                var log = Directory.GetFiles(core.GetLogsDirectory(), "*.log").SelectMany(ReadShared);
                Assert.Equal(2, log.Count(l => l.Contains("Invalid interval: 0min")));
            }
        }

        private static System.Collections.Generic.IEnumerable<string> ReadShared(string path)
        {
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split('\n');
        }

        /// <summary>
        /// A subscriber to an instrument's Level 1 gets the quotes the stand-in's market-events
        /// session gives, bar after bar of the file.
        /// </summary>
        [Fact]
        public void QuotesReachALevel1Subscriber()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-tradier-" + Guid.NewGuid().ToString("N"));
            using (var server = new TradierServer.TradierServer(WriteBars(root), "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var quotes = new System.Collections.Concurrent.ConcurrentQueue<Level1Quote>();
                core.RealtimeManager.SubscribeLevel1(new Instrument(core) { Symbol = "ABC", Name = "ABC" }, quotes.Enqueue);

                var deadline = DateTime.Now.AddSeconds(20);
                while (quotes.Count < 2 && DateTime.Now < deadline)
                    Thread.Sleep(100);
                Assert.Equal(new[] { 11.0, 11.5 }, quotes.Take(2).Select(q => q.LastPrice));
                Assert.Equal(11.5, quotes.Skip(1).First().BidPrice);
            }
        }

        /// <summary>
        /// An order sent through the feed works under the broker's order id and is cancelled by it (the broker's
        /// account orders list it as opened, then as closed); an order for a symbol the broker doesn't know is
        /// rejected with its message.
        /// </summary>
        [Fact]
        public void OrdersAreSentCancelledOrRejected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-tradier-" + Guid.NewGuid().ToString("N"));
            using (var server = new TradierServer.TradierServer(WriteBars(root), "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var broker = (IDatafeedOrders)core.RealtimeManager.GetDatafeed(connection);
                var changes = new BlockingCollection<OrderChangedEventArgs>();
                broker.OrderChanged += (s, e) => changes.Add(e);
                Func<string, Mock<ITradingOrder>> limitBuy = symbol => LimitBuy(core, symbol);

                var placed = limitBuy("ABC");
                broker.SubmitOrder(placed.Object);
                Assert.True(changes.TryTake(out var working, TimeSpan.FromSeconds(20)));
                Assert.Equal(OrderState.Working, working.OrderState);
                Assert.Equal("1", working.NewOrderNumber);
                var opened = broker.GetOpenedOrders(null).Single();
                Assert.Equal(("1", "ABC", OrderDirection.Buy, OrderType.Limit, 10, 11.5, OrderState.Working, "STANDIN1"),
                    (opened.OrderNumber, opened.RawSymbol, opened.OrderDirection, opened.Type, opened.Quantity, opened.Price, opened.State, opened.Account));

                placed.SetupGet(o => o.OrderNumber).Returns(working.NewOrderNumber);
                broker.CancelOrder(placed.Object);
                Assert.True(changes.TryTake(out var cancelled, TimeSpan.FromSeconds(20)));
                Assert.Equal(OrderState.Cancelled, cancelled.OrderState);
                Assert.Empty(broker.GetOpenedOrders(null));
                Assert.Equal(OrderState.Cancelled, broker.GetClosedOrders(null, DateTime.Today).Single().State);

                broker.SubmitOrder(limitBuy("XYZ").Object);
                Assert.True(changes.TryTake(out var rejected, TimeSpan.FromSeconds(20)));
                Assert.Equal(OrderState.Rejected, rejected.OrderState);
                Assert.Contains("Invalid symbol", rejected.DatafeedMessage);
            }
        }

        /// <summary>
        /// A working order that the broker cancels is found closed by the order-status polling and reported
        /// cancelled; the account holds no position at the broker.
        /// </summary>
        [Fact]
        public void PolledOrderStatusReportsABrokerCancel()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-tradier-" + Guid.NewGuid().ToString("N"));
            using (var server = new TradierServer.TradierServer(WriteBars(root), "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection, "200");
                var broker = (IDatafeedOrders)core.RealtimeManager.GetDatafeed(connection);
                var changes = new BlockingCollection<OrderChangedEventArgs>();
                broker.OrderChanged += (s, e) => changes.Add(e);
                broker.SubmitOrder(LimitBuy(core, "ABC").Object);
                Assert.True(changes.TryTake(out var working, TimeSpan.FromSeconds(20)));

                server.Answer("DELETE", new Uri(server.Address + "accounts/STANDIN1/orders/" + working.NewOrderNumber));
                Assert.True(changes.TryTake(out var cancelled, TimeSpan.FromSeconds(20)));
                Assert.Equal(OrderState.Cancelled, cancelled.OrderState);
                Assert.Empty(((IDatafeedPositions)broker).GetOpenedPositions());
            }
        }

        /// <summary>
        /// The feed's account carries the broker's balances: the cash available drops by what an open
        /// buy order holds back, and comes back when the order is cancelled.
        /// </summary>
        [Fact]
        public void AccountBalancesFollowOpenBuyOrders()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-tradier-" + Guid.NewGuid().ToString("N"));
            using (var server = new TradierServer.TradierServer(WriteBars(root), "secret", cash: 5000))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var broker = (IDatafeedOrders)core.RealtimeManager.GetDatafeed(connection);
                var changes = new BlockingCollection<OrderChangedEventArgs>();
                broker.OrderChanged += (s, e) => changes.Add(e);
                Func<AccountItem, double> balance = item => broker.GetAccounts().Single(a => a.AccountNumber == "STANDIN1").AccountValues[item];
                Assert.Equal(5000, balance(AccountItem.CashValue));

                var order = new Mock<ITradingOrder>();
                order.SetupGet(o => o.Instrument).Returns(new Instrument(core) { Symbol = "ABC", Name = "ABC" });
                order.SetupGet(o => o.Type).Returns(OrderType.Limit);
                order.SetupGet(o => o.OrderDirection).Returns(OrderDirection.Buy);
                order.SetupGet(o => o.Quantity).Returns(100);
                order.SetupGet(o => o.Price).Returns(11.5);
                broker.SubmitOrder(order.Object);
                Assert.True(changes.TryTake(out var working, TimeSpan.FromSeconds(20)));
                Assert.Equal(3850, balance(AccountItem.CashValue));
                Assert.Equal(5000, balance(AccountItem.TotalCashBalance));

                order.SetupGet(o => o.OrderNumber).Returns(working.NewOrderNumber);
                broker.CancelOrder(order.Object);
                Assert.True(changes.TryTake(out _, TimeSpan.FromSeconds(20)));
                Assert.Equal(5000, balance(AccountItem.CashValue));
            }
        }

        /// <summary>
        /// A token the stand-in doesn't know: the connect fails with the server's fault and the feed
        /// is not connected.
        /// </summary>
        [Fact]
        public void RefusedTokenLeavesTheFeedDisconnected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-tradier-" + Guid.NewGuid().ToString("N"));
            using (var server = new TradierServer.TradierServer(WriteBars(root), "secret"))
            {
                AccountConnection connection = null;
                var error = Assert.Throws<AggregateException>(() => Connect(root, server.Address, "wrong", out connection));
                Assert.Contains("Invalid Access Token", error.InnerException.Message);
            }
        }
    }
}
