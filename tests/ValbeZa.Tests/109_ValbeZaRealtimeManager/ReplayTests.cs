using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.RealtimeManager
{
    public class ReplayTests
    {
        /// <summary>
        /// The realtime manager's replay data manager records the quotes of a connected datafeed into
        /// a replay database, then plays them back through the replay datafeed in their order and with
        /// their times and prices.
        /// </summary>
        [Fact]
        public void RecordsQuotesAndReplaysThem()
        {
            var core = SubscriptionTests.LoadCore();
            var realtime = core.RealtimeManager;
            var replay = realtime.ReplayDataManager;

            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC" };
            var quotes = new QuotesManager(core);
            var connection = new AccountConnection { ConnectionName = "Quotes", DatafeedManager = quotes };
            realtime.ConnectDatafeedAsync(connection, true, false).Wait();

            replay.StartRecording("Session", new List<Instrument> { instrument });
            var item = replay.ReplayDataStoredItems.Single();
            Assert.True(realtime.IsInRecordingMode);
            var start = new DateTime(2024, 3, 5, 10, 0, 0);
            quotes.Datafeed.Push(instrument, 100, start);
            quotes.Datafeed.Push(instrument, 101, start.AddMilliseconds(500));
            quotes.Datafeed.Push(instrument, 99.5, start.AddSeconds(2));
            replay.StopRecording(item);
            realtime.DisconnectDatafeed(connection, true);
            Assert.True(File.Exists(item.DbName));

            var replayed = new List<Level1Quote>();
            realtime.Level1RawData += q => replayed.Add(q);
            replay.ChangeReplaySpeed(item, 100);
            replay.Start(item);
            Assert.True(realtime.IsInReplayMode || item.State == ReplayDataState.Finished);
            for (var i = 0; i < 200 && item.State != ReplayDataState.Finished; i++)
                Thread.Sleep(50);

            Assert.Equal(ReplayDataState.Finished, item.State);
            Assert.Equal(new[] { 100, 101, 99.5 }, replayed.Select(q => q.LastPrice));
            Assert.Equal(new[] { start, start.AddMilliseconds(500), start.AddSeconds(2) }, replayed.Select(q => q.Timestamp));
            Assert.All(replayed, q => Assert.Same(instrument, q.Instrument));
        }

        /// <summary>
        /// A recording played twice reaches the instrument's Level 1 subscriber each time through the one replay
        /// connection, which the realtime manager knows as connected and lets go when the replay is stopped.
        /// </summary>
        [Fact]
        public void ReplayedTwiceReachesTheSubscriberThroughOneReplayConnection()
        {
            var core = SubscriptionTests.LoadCore();
            var realtime = core.RealtimeManager;
            var replay = realtime.ReplayDataManager;
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC" };
            var received = new List<double>();
            realtime.SubscribeLevel1(instrument, q => { lock (received) received.Add(q.LastPrice); });

            var quotes = new QuotesManager(core);
            var connection = new AccountConnection { ConnectionName = "Quotes", DatafeedManager = quotes };
            realtime.ConnectDatafeedAsync(connection, true, false).Wait();
            replay.StartRecording("Session", new List<Instrument> { instrument });
            var item = replay.ReplayDataStoredItems.Single();
            quotes.Datafeed.Push(instrument, 100, new DateTime(2024, 3, 5, 10, 0, 0));
            quotes.Datafeed.Push(instrument, 101, new DateTime(2024, 3, 5, 10, 0, 1));
            replay.StopRecording(item);
            realtime.DisconnectDatafeed(connection, true);
            lock (received)
                received.Clear();

            replay.ChangeReplaySpeed(item, 100);
            for (var run = 0; run < 2; run++)
            {
                replay.Start(item);
                for (var i = 0; i < 200 && item.State != ReplayDataState.Finished; i++)
                    Thread.Sleep(50);
                Assert.Equal(ReplayDataState.Finished, item.State);
            }

            Assert.Equal(new double[] { 100, 101, 100, 101 }, received);
            var replayConnection = realtime.ConnectedConnections.OfType<IReplayDatafeed>().Single();
            Assert.True(realtime.IsAccountConnectionConnected(((IDatafeed)replayConnection).AccountConnection));
            realtime.DisconnectDatafeed(((IDatafeed)replayConnection).AccountConnection, true);
            Assert.Empty(realtime.ConnectedConnections);
        }

        /// <summary>
        /// During a replay the replayed instrument's prices come from the replay alone, and a market order placed
        /// on the replay's account fills at the replayed price.
        /// </summary>
        [Fact]
        public void OrderOnTheReplayAccountFillsAtTheReplayedPrice()
        {
            var core = ValbeZa.Tests.DOM.DomTradingPadTests.LoadCore(out var quotes);
            var realtime = core.RealtimeManager;
            var replay = realtime.ReplayDataManager;
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC" };
            replay.StartRecording("Session", new List<Instrument> { instrument });
            var item = replay.ReplayDataStoredItems.Single();
            quotes.Datafeed.Push(instrument, 100, new DateTime(2024, 3, 5, 10, 0, 0));
            quotes.Datafeed.Push(instrument, 101, new DateTime(2024, 3, 5, 10, 0, 30));
            replay.StopRecording(item);
            var received = new List<double>();
            realtime.SubscribeLevel1(instrument, q => { lock (received) received.Add(q.LastPrice); });
            lock (received)
                received.Clear();

            replay.Start(item);
            for (var i = 0; i < 200 && !received.Contains(100); i++)
                Thread.Sleep(50);
            replay.Pause(item);
            quotes.Datafeed.Push(instrument, 150, DateTime.Now);
            var account = core.TradingManager.GetAccount("Replay Datafeed");
            var order = core.TradingManager.SubmitOrder(new Order4Place { Instrument = instrument, Account = account, OrderDirection = OrderDirection.Buy, Quantity = 1, Type = OrderType.Market, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true);
            replay.Stop(item);

            Assert.Equal(new double[] { 100 }, received);
            Assert.Equal(OrderState.Filled, order.State);
            Assert.Same(account, order.Account);
            Assert.Equal(100, core.TradingManager.GetOpenedPosition(instrument).Price);
        }
    }
}
