using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.Core;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using Xunit;

namespace ValbeZa.Tests.RealtimeManager
{
    public class SubscriptionTests
    {
        internal static ACore LoadCore()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-rt-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            return core;
        }

        /// <summary>
        /// A manager that creates no datafeed (Paper Trading, ZendaRia Challenge) fails its connect task, which the
        /// account manager logs, instead of throwing into the Add New Account dialog.
        /// </summary>
        [Fact]
        public void ConnectWithoutDatafeedFailsItsTask()
        {
            var manager = new Moq.Mock<IDatafeedManager>().Object;
            var task = LoadCore().RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = manager }, false, false);
            Assert.IsType<InvalidOperationException>(task.Exception.InnerException);
        }

        /// <summary>
        /// A datafeed in error when its connect returns (the challenge datafeed without a stored login) was refused and
        /// doesn't count as connected.
        /// </summary>
        [Fact]
        public void ConnectEndingInErrorIsNotConnected()
        {
            var datafeed = new Moq.Mock<IDatafeed>();
            datafeed.Setup(d => d.ConnectionStatus).Returns(DatafeedConnectionStatus.Error);
            var manager = new Moq.Mock<IDatafeedManager>();
            manager.Setup(m => m.CreateDatafeed(Moq.It.IsAny<AccountConnection>())).Returns(datafeed.Object);
            var connection = new AccountConnection { ConnectionName = "Challenge", DatafeedManager = manager.Object };
            datafeed.Setup(d => d.AccountConnection).Returns(connection);
            var realtime = LoadCore().RealtimeManager;
            realtime.ConnectDatafeedAsync(connection, true, false).Wait();
            Assert.False(realtime.IsAccountConnectionConnected(connection));
        }

        /// <summary>
        /// A history datafeed, still connecting when its connect returns, that answers each request with its daily bars
        /// of the days asked.
        /// </summary>
        private static Moq.Mock<IDatafeedHistory> ConnectHistoryDatafeed(ACore core, string name, params DateTime[] days)
        {
            var datafeed = new Moq.Mock<IDatafeedHistory>();
            var manager = new Moq.Mock<IDatafeedManager>();
            manager.Setup(m => m.Id).Returns(Guid.NewGuid());
            manager.Setup(m => m.CreateDatafeed(Moq.It.IsAny<AccountConnection>())).Returns(datafeed.Object);
            var connection = new AccountConnection { ConnectionName = name, DatafeedManager = manager.Object };
            datafeed.Setup(d => d.AccountConnection).Returns(connection);
            datafeed.Setup(d => d.DatafeedManager).Returns(manager.Object);
            datafeed.Setup(d => d.ConnectionStatus).Returns(DatafeedConnectionStatus.Connecting);
            datafeed.Setup(d => d.ConvertToSupportedRequest(Moq.It.IsAny<DatafeedHistoryRequest>())).Returns<DatafeedHistoryRequest>(r => r);
            datafeed.Setup(d => d.AsyncGetHistory(Moq.It.IsAny<int>(), Moq.It.IsAny<DatafeedHistoryRequest>(), Moq.It.IsAny<DatafeedHistoryBarsCallback>()))
                .Callback<int, DatafeedHistoryRequest, DatafeedHistoryBarsCallback>((id, r, callback) =>
                {
                    var bars = new BarStore(r.Instrument, r.TimeFrame);
                    foreach (var day in days.Where(d => d >= r.FromDate && d <= r.ToDate))
                        bars.Add(new Bar(day, 10, 11, 9, 10.5, 100));
                    callback(datafeed.Object, id, r, bars);
                });
            core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();
            return datafeed;
        }

        /// <summary>
        /// A datafeed that reports itself disconnected after its connect returned (a login refused later) leaves the
        /// connected datafeeds, so Connect tries again, and another feed's history is not asked of it.
        /// </summary>
        [Fact]
        public void ADatafeedDisconnectedAfterItsConnectLeavesTheConnectedDatafeeds()
        {
            var core = LoadCore();
            var monday = new DateTime(2024, 3, 4);
            var refused = ConnectHistoryDatafeed(core, "Refused");
            ConnectHistoryDatafeed(core, "Served", monday, monday.AddDays(1), monday.AddDays(2));

            refused.Setup(d => d.ConnectionStatus).Returns(DatafeedConnectionStatus.Disconnected);
            refused.Raise(d => d.ConnectionStatusChanged += null, EventArgs.Empty);
            Assert.False(core.RealtimeManager.IsAccountConnectionConnected(refused.Object.AccountConnection));

            var request = new DatafeedHistoryRequest(new Instrument(core) { Symbol = "ABC", Name = "ABC" }, TimeFrame.Day1, monday, monday.AddDays(4));
            var history = Task.Run(() => core.HistoryManager.GetHistoryAsync(request));
            Assert.True(history.Wait(TimeSpan.FromSeconds(30)));
            Assert.Equal(3, history.Result.Count);
            refused.Verify(d => d.AsyncGetHistory(Moq.It.IsAny<int>(), Moq.It.IsAny<DatafeedHistoryRequest>(), Moq.It.IsAny<DatafeedHistoryBarsCallback>()), Moq.Times.Never());
        }

        /// <summary>
        /// Every Level 1 subscriber of an instrument gets its quotes and, when it subscribes, the last
        /// one; the datafeed is unsubscribed only when the last subscriber leaves.
        /// </summary>
        [Fact]
        public void SharesQuotesAmongSubscribersAndUnsubscribesWithTheLast()
        {
            var core = LoadCore();
            var realtime = core.RealtimeManager;
            var quotes = new QuotesManager(core);
            realtime.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = quotes }, true, false).Wait();
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC" };

            var first = new List<double>();
            var second = new List<double>();
            Level1SubscribeDelegate firstSubscriber = q => first.Add(q.LastPrice);
            Level1SubscribeDelegate secondSubscriber = q => second.Add(q.LastPrice);
            realtime.SubscribeLevel1(instrument, firstSubscriber);
            quotes.Datafeed.Push(instrument, 10, DateTime.Now);
            realtime.SubscribeLevel1(instrument, secondSubscriber);
            quotes.Datafeed.Push(instrument, 11, DateTime.Now);

            Assert.Equal(new[] { 10.0, 11 }, first);
            Assert.Equal(new[] { 10.0, 11 }, second);
            Assert.Equal(1, realtime.GetLevel1SubscribedInstrumentsCount());

            realtime.UnsubscribeLevel1(instrument, firstSubscriber);
            Assert.Equal(0, quotes.Datafeed.UnsubscribeCount);
            quotes.Datafeed.Push(instrument, 12, DateTime.Now);
            Assert.Equal(new[] { 10.0, 11 }, first);
            realtime.UnsubscribeLevel1(instrument, secondSubscriber);
            Assert.Equal(1, quotes.Datafeed.UnsubscribeCount);
            Assert.Equal(0, realtime.GetLevel1SubscribedInstrumentsCount());
            Assert.Equal(12, realtime.GetLastQuote(instrument).LastPrice);
        }

        /// <summary>
        /// An ATR (the Renko, Kagi and point & figure ATR box size) the history can't give waits for the instrument's
        /// next closed bar: a last price of a later minute closes the realtime bar, and the ATR is its true range.
        /// </summary>
        [Fact]
        public void AClosedBarGivesTheAtrTheHistoryCouldNot()
        {
            var core = LoadCore();
            var quotes = new QuotesManager(core);
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = quotes }, true, false).Wait();
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", NativeTickSize = 0.25 };

            // Asked off the test's thread, whose WinForms context nothing pumps.
            var atr = Task.Run(() => core.HistoryManager.ATRAsync(instrument, TimeFrame.Minute1));
            var minute = DateTime.Today.AddHours(10);
            foreach (var price in new[] { 10, 11, 9.5 })
                quotes.Datafeed.Push(instrument, price, minute.AddSeconds(price));
            Assert.False(atr.Wait(200));

            quotes.Datafeed.Push(instrument, 10.5, minute.AddMinutes(1));
            Assert.True(atr.Wait(5000));
            Assert.Equal(1.5, atr.Result, 9);
        }

        /// <summary>
        /// With two data providers connected, an instrument mapped to the second is quoted by the second.
        /// </summary>
        [Fact]
        public void AnInstrumentIsSubscribedAtTheDatafeedItIsMappedTo()
        {
            var core = LoadCore();
            var realtime = core.RealtimeManager;
            var first = new QuotesManager(core) { SubscribePrice = 1 };
            var second = new QuotesManager(core, "0B5E2C47-3A19-4D8F-A6E1-92C4F7D3B850") { SubscribePrice = 2 };
            realtime.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "First", DatafeedManager = first }, true, false).Wait();
            realtime.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Second", DatafeedManager = second }, true, false).Wait();
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC" };
            instrument.InsertMapItem(new InstrumentMapItem(second.Id) { Symbol = "ABC" });

            var prices = new List<double>();
            realtime.SubscribeLevel1(instrument, q => prices.Add(q.LastPrice));

            Assert.Same(second.Datafeed, realtime.GetDatafeed(instrument));
            Assert.Equal(new[] { 2.0 }, prices);
        }

        /// <summary>
        /// A connected datafeed that reports its connection lost is shown so through the realtime
        /// manager's connection status (the status bar's dot turns red); connecting again (the status
        /// bar's Connect) lets it go and connects a new one.
        /// </summary>
        [Fact]
        public void TellsADatafeedsLostConnection()
        {
            var core = LoadCore();
            var realtime = core.RealtimeManager;
            var quotes = new QuotesManager(core);
            var statuses = new List<DatafeedConnectionStatus>();
            realtime.ConnectionStatusChanged += (s, e) => statuses.Add(e.Status);
            var connection = new AccountConnection { ConnectionName = "Quotes", DatafeedManager = quotes };
            realtime.ConnectDatafeedAsync(connection, true, false).Wait();

            quotes.Datafeed.LoseConnection();
            Assert.Equal("Connecting Connected ConnectionLost", string.Join(" ", statuses));
            realtime.ConnectDatafeedAsync(connection, true, false).Wait();
            Assert.Equal("Connecting Connected ConnectionLost Disconnecting Disconnected Connecting Connected", string.Join(" ", statuses));
        }

        /// <summary>
        /// The realtime cache merges an option's partial updates of one day (a later ask keeps the
        /// earlier bid) and starts again with the first update of a new day.
        /// </summary>
        [Fact]
        public void CachesAnOptionsUpdatesOfADay()
        {
            var core = LoadCore();
            var realtime = core.RealtimeManager;
            var quotes = new QuotesManager(core);
            realtime.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = quotes }, true, false).Wait();
            var option = new Instrument(core) { Symbol = "ABC 240621C00100000", InstrumentType = InstrumentType.Option };
            var received = new List<OptionUpdate>();
            realtime.SubscribeOptionUpdates(option, received.Add);
            Assert.Equal(1, quotes.Datafeed.OptionSubscribeCount);

            var day = new DateTime(2024, 3, 5, 10, 0, 0);
            var ask = new OptionUpdate(day, option);
            ask.SetAskPrice(1.3);
            var bid = new OptionUpdate(day.AddMinutes(1), option);
            bid.SetBidPrice(1.2);
            quotes.Datafeed.Push(ask);
            quotes.Datafeed.Push(bid);

            var merged = realtime.GetCummulativeOptionUpdate(option);
            Assert.Equal(1.3, merged.AskPrice);
            Assert.Equal(1.2, merged.BidPrice);
            Assert.Equal(2, realtime.GetLastOptionUpdates(option).Count);
            Assert.Equal(2, received.Count);

            var nextDay = new OptionUpdate(day.AddDays(1), option);
            nextDay.SetAskPrice(1.5);
            quotes.Datafeed.Push(nextDay);
            merged = realtime.GetCummulativeOptionUpdate(option);
            Assert.Equal(1.5, merged.AskPrice);
            Assert.Equal(0, merged.BidPrice);
            Assert.Single(realtime.GetLastOptionUpdates(option));
        }

        /// <summary>
        /// A later update of the same day that carries a new delta gives the merged state that delta.
        /// </summary>
        [Fact]
        public void MergedOptionUpdateTakesTheLaterDelta()
        {
            var core = LoadCore();
            var realtime = core.RealtimeManager;
            var quotes = new QuotesManager(core);
            realtime.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = quotes }, true, false).Wait();
            var option = new Instrument(core) { Symbol = "ABC 240621C00100000", InstrumentType = InstrumentType.Option };
            realtime.SubscribeOptionUpdates(option, u => { });

            var first = new OptionUpdate(new DateTime(2024, 3, 5, 10, 0, 0), option);
            first.SetDelta(0.4);
            var later = new OptionUpdate(first.Timestamp.AddMinutes(1), option);
            later.SetDelta(0.5);
            quotes.Datafeed.Push(first);
            quotes.Datafeed.Push(later);

            Assert.Equal(0.5, realtime.GetCummulativeOptionUpdate(option).Delta);
        }
    }
}
