using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Moq;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.QUAREVIA
{
    public class QUAREVIADatafeedTests
    {
        private static readonly Guid QuareviaId = new Guid("5F32F80B-BB24-4168-9DC3-FCB305C59FA7");

        private static string WriteBars(string root, params string[] rows)
        {
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[] { "Symbol,Time,Open,High,Low,Close,Volume" }.Concat(rows.Length > 0 ? rows : new[]
            {
                "ESM6,2026-03-04 09:30,5100.25,5110.50,5095.00,5105.75,1000",
                "ESM6,2026-03-05 09:30,5105.75,5120.00,5100.00,5115.25,600",
                "ESM6,2026-03-05 10:30,5115.25,5130.00,5110.00,5125.50,500",
                "ESM6,2026-03-06 09:30,5125.50,5140.00,5120.00,5135.00,1200",
            }));
            return csv;
        }

        /// <summary>
        /// Starts a core and connects the QUAREVIA feed (created by the core) through the realtime
        /// manager to the stand-in, the connection's server address pointed at it.
        /// </summary>
        private static ACore Connect(string root, string address, string password, out AccountConnection connection)
        {
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            connection = new AccountConnection
            {
                ConnectionName = "QUAREVIA",
                DatafeedManager = (IDatafeedManager)core.GetPluginById(QuareviaId),
                DatafeedParameters = new DatafeedConnectParameters { { "Server", address }, { "UserName", "trader" }, { "Password", password } },
                IsActiveDataFeedProvider = true,
            };
            core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();
            return core;
        }

        private static Mock<ITradingOrder> LimitBuy(ACore core, string symbol)
        {
            var order = new Mock<ITradingOrder>();
            order.SetupGet(o => o.Id).Returns(7);
            order.SetupGet(o => o.Instrument).Returns(new Instrument(core) { Symbol = symbol, Name = symbol });
            order.SetupGet(o => o.Type).Returns(OrderType.Limit);
            order.SetupGet(o => o.OrderDirection).Returns(OrderDirection.Buy);
            order.SetupGet(o => o.Quantity).Returns(1);
            order.SetupGet(o => o.Price).Returns(5100.25);
            return order;
        }

        /// <summary>
        /// Logged on with the stand-in's credentials, the history manager gets the day bars of the
        /// stand-in's time-bar report (prices in ticks of the resolved contract's scale), and a Level 1
        /// subscriber gets its quotes.
        /// </summary>
        [Fact]
        public void HistoryAndQuotesComeFromTheGateway()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                Assert.True(connection.IsConnectedAsDatafeed);
                var instrument = new Instrument(core) { Symbol = "ESM6", Name = "ESM6" };

                var days = core.HistoryManager.GetHistoryAsync(new DatafeedHistoryRequest(instrument,
                    new TimeFrame(DatafeedHistoryPeriodicity.Day, 1), new DateTime(2026, 3, 5), new DateTime(2026, 3, 6))).Result;

                Assert.Equal(new[] { new DateTime(2026, 3, 5), new DateTime(2026, 3, 6) }, days.Select(b => b.Timestamp.Date));
                Assert.Equal(new[] { 5125.5, 5135.0 }, days.Select(b => b.Close));
                Assert.Equal(5130.0, days[0].High);
                Assert.Equal(1100, days[0].Volume);

                var quotes = new ConcurrentQueue<Level1Quote>();
                core.RealtimeManager.SubscribeLevel1(instrument, quotes.Enqueue);
                var deadline = DateTime.Now.AddSeconds(20);
                while (quotes.Count < 2 && DateTime.Now < deadline)
                    Thread.Sleep(100);
                Assert.Equal(new[] { 5105.75, 5115.25 }, quotes.Take(2).Select(q => q.LastPrice));
            }
        }

        /// <summary>
        /// An order for the gateway's contract works under the number the gateway gives it and is
        /// cancelled by it; one for a symbol the gateway can't resolve is rejected.
        /// </summary>
        [Fact]
        public void OrdersAreSentCancelledOrRejected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var broker = (IDatafeedOrders)core.RealtimeManager.GetDatafeed(connection);
                Assert.Equal(new[] { "trader" }, broker.GetAccounts().Select(a => a.AccountNumber));
                var changes = new BlockingCollection<OrderChangedEventArgs>();
                broker.OrderChanged += (s, e) => changes.Add(e);
                Func<string, Mock<ITradingOrder>> limitBuy = symbol => LimitBuy(core, symbol);

                var placed = limitBuy("ESM6");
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
                Assert.Contains("XYZ", rejected.DatafeedMessage);
            }
        }

        /// <summary>
        /// A working order the gateway holds comes back as an opened order after a reconnect, with its
        /// number, account, symbol, side, quantity and price; cancelling all the account's orders
        /// leaves none opened.
        /// </summary>
        [Fact]
        public void WorkingOrderIsRecoveredAfterAReconnectAndCancelledByCancelAll()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var account = new Mock<IAccount>();
                account.SetupGet(a => a.Name).Returns("trader");
                Func<IList<RecoveredOrder>> awaitOpened = () =>
                {
                    IList<RecoveredOrder> found = null;
                    for (var deadline = DateTime.Now.AddSeconds(20); (found == null || found.Count == 0) && DateTime.Now < deadline; Thread.Sleep(100))
                        found = ((IDatafeedOrders)core.RealtimeManager.GetDatafeed(connection)).GetOpenedOrders(account.Object);
                    return found;
                };
                ((IDatafeedOrders)core.RealtimeManager.GetDatafeed(connection)).SubmitOrder(LimitBuy(core, "ESM6").Object);
                Assert.Single(awaitOpened());

                core.RealtimeManager.DisconnectDatafeed(connection, true);
                core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();
                var opened = awaitOpened();

                var order = Assert.Single(opened);
                Assert.Equal(new object[] { "1", "trader", "ESM6", OrderDirection.Buy, OrderType.Limit, 1, 5100.25, OrderState.Working },
                    new object[] { order.OrderNumber, order.Account, order.Instrument.Symbol, order.OrderDirection, order.Type, order.Quantity, order.Price, order.State });

                var broker = (IDatafeedOrders)core.RealtimeManager.GetDatafeed(connection);
                broker.CancelAllOrders(account.Object);
                for (var deadline = DateTime.Now.AddSeconds(20); broker.GetOpenedOrders(account.Object).Count > 0 && DateTime.Now < deadline; )
                    Thread.Sleep(100);
                Assert.Empty(broker.GetOpenedOrders(account.Object));
            }
        }

        /// <summary>
        /// Level 2 and time and sales subscribers of the realtime manager get the order book's bid and
        /// ask and the trades of the contract's market data.
        /// </summary>
        [Fact]
        public void Level2AndTimeAndSalesComeFromTheMarketData()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var instrument = new Instrument(core) { Symbol = "ESM6", Name = "ESM6" };
                var depth = new BlockingCollection<DatafeedLevel2Update>();
                var trades = new BlockingCollection<DatafeedTimeSalesInfo>();
                core.RealtimeManager.SubscribeLevel2(instrument, depth.Add);
                core.RealtimeManager.SubscribeTimeSales(instrument, trades.Add);

                Assert.True(trades.TryTake(out var trade, TimeSpan.FromSeconds(20)));
                Assert.Equal(5105.75, trade.Price);
                Assert.Equal(1000, trade.Size);
                Assert.True(depth.TryTake(out var bid, TimeSpan.FromSeconds(20)));
                Assert.True(depth.TryTake(out var ask, TimeSpan.FromSeconds(20)));
                Assert.Equal(new[] { Level2UpdateType.Bid, Level2UpdateType.Ask }, new[] { bid.UpdateType, ask.UpdateType });
                Assert.Equal(new[] { 5095.0, 5110.5 }, new[] { bid.Price, ask.Price });
            }
        }

        /// <summary>
        /// A level that leaves the gateway's book comes with volume 0 and leaves the DOM ladder: after
        /// the next bar's book the ladder shows one bid and one ask.
        /// </summary>
        [Fact]
        public void LevelLeavingTheBookLeavesTheLadder()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var instrument = new Instrument(core) { Symbol = "ESM6", Name = "ESM6", NativeTickSize = 0.25 };
                var pad = core.Plugins.OfType<IDOMManager>().Single().CreateTradingPad(Guid.NewGuid(), null, null);
                ((System.Windows.Forms.Control)pad).CreateControl();
                pad.SetParameters(null, instrument, null);
                var grid = ((System.Windows.Forms.Control)pad).Controls.OfType<System.Windows.Forms.DataGridView>().Single();
                Func<string, List<string>> sized = column => grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>()
                    .Where(r => r.Cells[column].Value != null).Select(r => (string)r.Cells["Price"].Value).ToList();

                var end = DateTime.Now.AddSeconds(20);
                while (DateTime.Now < end && !(sized("Bid").Contains("5100.00") && sized("Ask").Contains("5120.00")))
                    System.Windows.Forms.Application.DoEvents();

                Assert.Equal(new[] { "5100.00" }, sized("Bid"));
                Assert.Equal(new[] { "5120.00" }, sized("Ask"));
            }
        }

        /// <summary>
        /// The ticks between two times are the trades of the gateway's time and sales report.
        /// </summary>
        [Fact]
        public void TicksComeFromTheTimeAndSalesReport()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var datafeed = (IDatafeedTicks)core.RealtimeManager.GetDatafeed(connection);
                var result = new BlockingCollection<DatafeedTicksData>();
                datafeed.AsyncGetTicks(1, new Instrument(core) { Symbol = "ESM6", Name = "ESM6" }, new DateTime(2026, 3, 5), new DateTime(2026, 3, 6, 23, 0, 0), (df, id, ticks) => result.Add(ticks));

                Assert.True(result.TryTake(out var got, TimeSpan.FromSeconds(20)));
                Assert.Equal(new[] { 5115.25, 5125.5, 5135.0 }, got.Select(t => t.Price));
                Assert.Equal(new DateTime(2026, 3, 5, 10, 30, 0), got[1].Timestamp);
                Assert.Equal(500, got[1].Volume);
            }
        }

        /// <summary>
        /// The trade subscription brings the account's collateral: a working limit order takes its
        /// price times quantity from the purchasing power of the stand-in's cash. Nothing is filled, so
        /// the account's positions update is empty.
        /// </summary>
        [Fact]
        public void CollateralAndPositionsComeFromTheTradeSubscription()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret", 0, 10000))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var broker = (IDatafeedOrders)core.RealtimeManager.GetDatafeed(connection);
                var changes = new BlockingCollection<DatafeedAccountChangedEventArgs>();
                broker.AccountChanged += (s, e) => changes.Add(e);
                broker.SubmitOrder(LimitBuy(core, "ESM6").Object);

                // The subscription's first collateral (all the cash) may come before or after the handler.
                var powers = new List<double>();
                while (powers.LastOrDefault() != 10000 - 5100.25 && changes.TryTake(out var change, TimeSpan.FromSeconds(20)))
                    powers.AddRange(change.Changes.Where(c => c.ChangedItem == AccountItem.BuyingPower && change.Account == "trader").Select(c => c.Value));
                Assert.Equal(10000 - 5100.25, powers.Last());

                var account = new Mock<IAccount>();
                account.SetupGet(a => a.Name).Returns("trader");
                List<DatafeedPosition> positions = null;
                ((IDatafeedPositionsUpdater)broker).GetPositionsUpdate(account.Object, new IInstrument[0], (a, p) => positions = p);
                Assert.Empty(positions);
            }
        }

        /// <summary>
        /// A market buy the gateway fills gives the account a long position the feed keeps with the
        /// gateway's contract, quantity, fill price and account, and raises as changed.
        /// </summary>
        [Fact]
        public void FilledOrderGivesAPositionWithItsFields()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var broker = (IDatafeedPositionsUpdater)core.RealtimeManager.GetDatafeed(connection);
                var changed = new BlockingCollection<DatafeedPosition>();
                broker.PositionChanged += (s, e) => changed.Add(e.Position);
                var buy = LimitBuy(core, "ESM6");
                buy.SetupGet(o => o.Type).Returns(OrderType.Market);
                buy.SetupGet(o => o.Quantity).Returns(2);
                ((IDatafeedOrders)broker).SubmitOrder(buy.Object);
                Assert.True(changed.TryTake(out var raised, TimeSpan.FromSeconds(20)));

                var account = new Mock<IAccount>();
                account.SetupGet(a => a.Name).Returns("trader");
                List<DatafeedPosition> positions = null;
                broker.GetPositionsUpdate(account.Object, new IInstrument[0], (a, p) => positions = p);
                foreach (var position in new[] { raised, Assert.Single(positions) })
                    Assert.Equal(new object[] { "ESM6", PositionType.Long, 2, 5105.75, "trader" },
                        new object[] { position.Instrument?.Symbol, position.Type, position.Quantity, position.Price, position.Account });
            }
        }

        /// <summary>
        /// A market buy submitted through the trading manager to the QUAREVIA account and filled by the gateway:
        /// the order and its Filled record in the orders log carry the fill's quantity and average price.
        /// </summary>
        [Fact]
        public void MarketOrderFilledThroughTheTradingManagerCarriesItsFill()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var order = core.TradingManager.SubmitOrder(new Order4Place
                {
                    Instrument = new Instrument(core) { Symbol = "ESM6", Name = "ESM6" }, OrderDirection = OrderDirection.Buy, Quantity = 2,
                    Type = OrderType.Market, Mode = OrderMode.Direct, Tif = TimeInForce.Day,
                }, true);
                for (var deadline = DateTime.Now.AddSeconds(20); order.State != OrderState.Filled && DateTime.Now < deadline; )
                    Thread.Sleep(100);

                var record = core.TradingManager.GetOrdersLog(null).Last(r => r.OrderId == order.Id);
                Assert.Equal(new object[] { OrderState.Filled, 2, 5105.75, 2, 5105.75 },
                    new object[] { record.State, record.FilledQuantity, record.AvgFillPrice, order.FilledQuantity, order.AvgFillPrice });
            }
        }

        /// <summary>
        /// Once the last Level 1 subscriber of the realtime manager leaves, the feed asks the gateway
        /// to end the contract's market data and raises no more quotes.
        /// </summary>
        [Fact]
        public void Level1UnsubscribeStopsTheQuotes()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var instrument = new Instrument(core) { Symbol = "ESM6", Name = "ESM6" };
                var raised = new BlockingCollection<Level1QuoteEventArgs>();
                ((IDatafeedLevel1)core.RealtimeManager.GetDatafeed(connection)).NewQuote += (s, e) => raised.Add(e);
                Level1SubscribeDelegate subscriber = q => { };
                core.RealtimeManager.SubscribeLevel1(instrument, subscriber);
                Assert.True(raised.TryTake(out _, TimeSpan.FromSeconds(20)));

                core.RealtimeManager.UnsubscribeLevel1(instrument, subscriber);
                Thread.Sleep(300);
                while (raised.TryTake(out _)) { }
                Assert.False(raised.TryTake(out _, TimeSpan.FromSeconds(2)));
            }
        }

        /// <summary>
        /// Level 1 and time and sales share the contract's market data: dropping Level 1 first leaves
        /// it running for time and sales, whose own unsubscribe then ends it; a symbol dropped while it
        /// is being resolved never starts it.
        /// </summary>
        [Fact]
        public void MarketDataEndsWithItsLastUser()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root, "ESM6,2026-03-04 09:30,5100.25,5110.50,5095.00,5105.75,1000", "NQM6,2026-03-04 09:30,18100.25,18110.50,18095.00,18105.75,900"), "trader", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var instrument = new Instrument(core) { Symbol = "ESM6", Name = "ESM6" };
                var raised = new BlockingCollection<Level1QuoteEventArgs>();
                ((IDatafeedLevel1)core.RealtimeManager.GetDatafeed(connection)).NewQuote += (s, e) => raised.Add(e);
                Level1SubscribeDelegate quotes = q => { };
                TimeSalesSubscribeDelegate trades = t => { };
                core.RealtimeManager.SubscribeLevel1(instrument, quotes);
                core.RealtimeManager.SubscribeTimeSales(instrument, trades);

                core.RealtimeManager.UnsubscribeLevel1(instrument, quotes);
                Thread.Sleep(300);
                while (raised.TryTake(out _)) { }
                Assert.True(raised.TryTake(out _, TimeSpan.FromSeconds(20)));

                core.RealtimeManager.UnsubscribeTimeSales(instrument, trades);
                Thread.Sleep(300);
                while (raised.TryTake(out _)) { }
                Assert.False(raised.TryTake(out _, TimeSpan.FromSeconds(2)));

                // A symbol dropped before the gateway resolves it gets no market data.
                var other = new Instrument(core) { Symbol = "NQM6", Name = "NQM6" };
                core.RealtimeManager.SubscribeLevel1(other, quotes);
                core.RealtimeManager.UnsubscribeLevel1(other, quotes);
                Assert.False(raised.TryTake(out _, TimeSpan.FromSeconds(2)));
            }
        }

        /// <summary>
        /// The feed pings the gateway within its inactivity time-out and gets its pongs, so the
        /// gateway never logs the idle session off and the feed stays connected.
        /// </summary>
        [Fact]
        public void PingsGetTheirPongsAndKeepTheConnection()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret", 0, 0, 2))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var datafeed = core.RealtimeManager.GetDatafeed(connection);
                var statuses = new ConcurrentQueue<DatafeedConnectionStatus>();
                datafeed.ConnectionStatusChanged += (s, e) => statuses.Enqueue(datafeed.ConnectionStatus);

                Thread.Sleep(5000);

                Assert.Empty(statuses);
                Assert.Equal(DatafeedConnectionStatus.Connected, datafeed.ConnectionStatus);
            }
        }

        /// <summary>
        /// The bid and ask history is the gateway's time and sales with best bid and ask: each trade
        /// takes the side of the bid or ask it meets, each best bid and ask is a quote.
        /// </summary>
        [Fact]
        public void BidAskHistoryComesFromTheTimeAndSalesReport()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            var bars = WriteBars(root, "ESM6,2026-03-05 09:30,5100.00,5110.00,5095.00,5110.00,300",
                "ESM6,2026-03-05 10:30,5110.00,5112.00,5104.00,5104.00,200", "ESM6,2026-03-05 11:30,5104.00,5108.00,5100.00,5106.00,100");
            using (var server = new WebApiServer.WebApiServer(bars, "trader", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var history = (IDatafeedAskBidHistory)core.RealtimeManager.GetDatafeed(connection);
                var request = new DatafeedHistoryRequest(new Instrument(core) { Symbol = "ESM6", Name = "ESM6" },
                    new TimeFrame(DatafeedHistoryPeriodicity.Minute, 1), new DateTime(2026, 3, 5), new DateTime(2026, 3, 6));

                var task = history.AsyncGetAskBidHistory(1, request);
                Assert.True(task.Wait(TimeSpan.FromSeconds(20)));

                var data = task.Result;
                Assert.Equal(new[] { PriceKind.Ask, PriceKind.Bid, PriceKind.Last }, data.AskBid.Select(t => t.Kind).ToArray());
                Assert.Equal(new[] { 5110.0, 5104.0, 5106.0 }, data.AskBid.Select(t => t.Price));
                Assert.Equal(new[] { 300, 200, 100 }, data.AskBid.Select(t => t.Quantity));
                Assert.Equal(new DateTime(2026, 3, 5, 10, 30, 0), data.AskBid[1].Time);
                Assert.Equal(6, data.Quotes.Count);
                Assert.Equal(new[] { 5108.0, 5100.0 }, new[] { data.Quotes.Last().AskPrice, data.Quotes.Last().BidPrice });
            }
        }

        /// <summary>
        /// An order another session of the account places comes to the trading manager as a new order
        /// under the gateway's number, and its cancel there changes its state.
        /// </summary>
        [Fact]
        public void OrderPlacedElsewhereReachesTheTradingManager()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var newOrders = new BlockingCollection<ITradingOrder>();
                core.TradingManager.NewOrder += (s, e) => newOrders.Add(e.Order);
                var elsewhere = new AccountConnection
                {
                    ConnectionName = "QUAREVIA elsewhere", DatafeedManager = connection.DatafeedManager, DatafeedParameters = connection.DatafeedParameters,
                };
                core.RealtimeManager.ConnectDatafeedAsync(elsewhere, true, false).Wait();
                var broker = (IDatafeedOrders)core.RealtimeManager.GetDatafeed(elsewhere);
                var placed = LimitBuy(core, "ESM6");

                broker.SubmitOrder(placed.Object);
                Assert.True(newOrders.TryTake(out var order, TimeSpan.FromSeconds(20)));
                Assert.Equal(new object[] { "1", "ESM6", OrderDirection.Buy, OrderType.Limit, 1, 5100.25, OrderState.Working },
                    new object[] { order.OrderNumber, order.Instrument.Symbol, order.OrderDirection, order.Type, order.Quantity, order.Price, order.State });

                placed.SetupGet(o => o.OrderNumber).Returns("1");
                broker.CancelOrder(placed.Object);
                for (var deadline = DateTime.Now.AddSeconds(20); order.State != OrderState.Cancelled && DateTime.Now < deadline; )
                    Thread.Sleep(100);
                Assert.Equal(OrderState.Cancelled, order.State);
                Assert.Empty(newOrders);
            }
        }

        /// <summary>
        /// The closed orders since a time are the gateway's historical orders: a cancelled order is
        /// one, the working one is not.
        /// </summary>
        [Fact]
        public void ClosedOrdersComeFromTheHistoricalOrders()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var broker = (IDatafeedOrders)core.RealtimeManager.GetDatafeed(connection);
                var changes = new BlockingCollection<OrderChangedEventArgs>();
                broker.OrderChanged += (s, e) => changes.Add(e);
                var account = new Mock<IAccount>();
                account.SetupGet(a => a.Name).Returns("trader");
                var cancelled = LimitBuy(core, "ESM6");
                broker.SubmitOrder(cancelled.Object);
                Assert.True(changes.TryTake(out var working, TimeSpan.FromSeconds(20)));
                cancelled.SetupGet(o => o.OrderNumber).Returns(working.NewOrderNumber);
                broker.CancelOrder(cancelled.Object);
                Assert.True(changes.TryTake(out _, TimeSpan.FromSeconds(20)));
                broker.SubmitOrder(LimitBuy(core, "ESM6").Object);
                Assert.True(changes.TryTake(out _, TimeSpan.FromSeconds(20)));

                var closed = broker.GetClosedOrders(account.Object, DateTime.Now.AddMinutes(-5));

                var order = Assert.Single(closed);
                Assert.Equal(new object[] { "1", "trader", "ESM6", 5100.25, OrderState.Cancelled },
                    new object[] { order.OrderNumber, order.Account, order.Instrument.Symbol, order.Price, order.State });
            }
        }

        /// <summary>
        /// A password the stand-in refuses: the connect fails with the gateway's logon result and the
        /// feed stays disconnected.
        /// </summary>
        [Fact]
        public void RefusedLogonLeavesTheFeedDisconnected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret"))
            {
                AccountConnection connection = null;
                var error = Assert.Throws<AggregateException>(() => Connect(root, server.Address, "wrong", out connection));
                Assert.Equal("Invalid user name or password", error.InnerException.GetType().GetProperty("ErrorText").GetValue(error.InnerException));
                Assert.False(connection.IsConnectedAsDatafeed);
            }
        }

        /// <summary>
        /// A history request the gateway refuses (a symbol it can't resolve) fails, and its range is
        /// not stored as loaded: the same request is sent to the gateway again.
        /// </summary>
        [Fact]
        public void RefusedHistoryRequestIsSentAgain()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-quarevia-" + Guid.NewGuid().ToString("N"));
            using (var server = new WebApiServer.WebApiServer(WriteBars(root), "trader", "secret"))
            {
                AccountConnection connection;
                var core = Connect(root, server.Address, "secret", out connection);
                var request = new DatafeedHistoryRequest(new Instrument(core) { Symbol = "NQM6", Name = "NQM6" },
                    new TimeFrame(DatafeedHistoryPeriodicity.Day, 1), new DateTime(2026, 3, 5), new DateTime(2026, 3, 6));

                Assert.Throws<AggregateException>(() => core.HistoryManager.GetHistoryAsync(request).Result);
                Assert.Throws<AggregateException>(() => core.HistoryManager.GetHistoryAsync(request).Result);

                var log = Directory.GetFiles(core.GetLogsDirectory(), "*.log").SelectMany(ReadShared);
                Assert.Equal(2, log.Count(l => l.Contains("QUAREVIA: No contract for NQM6")));
            }
        }

        private static IEnumerable<string> ReadShared(string path)
        {
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split('\n');
        }
    }
}
