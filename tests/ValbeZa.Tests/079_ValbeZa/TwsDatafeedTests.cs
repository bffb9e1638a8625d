using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using ValbeZa.Core;
using ValbeZa.IBDatafeed;
using Moq;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.IBDatafeed
{
    /// <summary>The Interactive Brokers feed on the gateway stand-in (history, quotes, refusal in the base).</summary>
    public class TwsDatafeedTests : StandInFeedTests
    {
        protected override Guid ManagerId => new Guid("3F4D212C-D7CA-4D8B-8411-B6E1F16F6623");

        protected override IDisposable StartServer(string csv, out DatafeedConnectParameters parameters)
        {
            var server = new IBGatewayServer.IBGatewayServer(csv);
            parameters = new DatafeedConnectParameters { { "Host", "127.0.0.1" }, { "Port", server.Port.ToString() }, { "ClientId", "3" } };
            return server;
        }

        /// <summary>
        /// An order is placed under the gateway's next valid id, which becomes its order number,
        /// works once the gateway reports it submitted and is cancelled by its id.
        /// </summary>
        [Fact]
        public void OrdersArePlacedAndCancelled()
        {
            var root = NewRoot();
            DatafeedConnectParameters parameters;
            using (StartServer(WriteBars(root), out parameters))
            {
                AccountConnection connection;
                var core = Connect(root, parameters, out connection);
                var broker = (IDatafeedOrders)core.RealtimeManager.GetDatafeed(connection);
                var changes = new BlockingCollection<OrderChangedEventArgs>();
                broker.OrderChanged += (s, e) => changes.Add(e);
                var order = new Mock<ITradingOrder>();
                order.SetupGet(o => o.Instrument).Returns(new Instrument(core) { Symbol = "ABC", Name = "ABC" });
                order.SetupGet(o => o.Type).Returns(OrderType.Limit);
                order.SetupGet(o => o.OrderDirection).Returns(OrderDirection.Buy);
                order.SetupGet(o => o.Quantity).Returns(10);
                order.SetupGet(o => o.Price).Returns(11.5);

                broker.SubmitOrder(order.Object);
                Assert.True(changes.TryTake(out var pending, TimeSpan.FromSeconds(20)));
                Assert.Equal(OrderState.PendingSubmit, pending.OrderState);
                Assert.Equal("1", pending.NewOrderNumber);
                Assert.True(changes.TryTake(out var working, TimeSpan.FromSeconds(20)));
                Assert.Equal(OrderState.Working, working.OrderState);

                order.SetupGet(o => o.OrderNumber).Returns(pending.NewOrderNumber);
                broker.CancelOrder(order.Object);
                Assert.True(changes.TryTake(out var cancelled, TimeSpan.FromSeconds(20)));
                Assert.Equal(OrderState.Cancelled, cancelled.OrderState);
            }
        }

        /// <summary>
        /// When the gateway drops the connection, the feed's connection is lost and the realtime manager
        /// connects it again once a gateway answers on its port.
        /// </summary>
        [Fact]
        public void DroppedGatewayIsReconnected()
        {
            var root = NewRoot();
            var csv = WriteBars(root);
            DatafeedConnectParameters parameters;
            AccountConnection connection;
            var server = StartServer(csv, out parameters);
            var core = Connect(root, parameters, out connection);
            var lost = core.RealtimeManager.GetDatafeed(connection);

            server.Dispose();
            SpinWait.SpinUntil(() => lost.ConnectionStatus == DatafeedConnectionStatus.ConnectionLost, TimeSpan.FromSeconds(10));
            Assert.Equal(DatafeedConnectionStatus.ConnectionLost, lost.ConnectionStatus);
            using (new IBGatewayServer.IBGatewayServer(csv, int.Parse(parameters["Port"].ToString())))
            {
                IDatafeed again = null;
                Assert.True(SpinWait.SpinUntil(() => (again = core.RealtimeManager.GetDatafeed(connection)) != null && again != lost, TimeSpan.FromSeconds(30)));
                Assert.Equal(DatafeedConnectionStatus.Connected, again.ConnectionStatus);
                core.RealtimeManager.DisconnectDatafeed(connection, true);
            }
        }

        /// <summary>
        /// A contract resolved through the gateway's details is kept in the permanent cache; a
        /// later run takes it from there, not from a gateway that numbers the contract otherwise.
        /// </summary>
        [Fact]
        public void ResolvedContractIsTakenFromTheCacheLater()
        {
            var root = NewRoot();
            var csv = WriteBars(root);
            DatafeedConnectParameters parameters;
            AccountConnection connection;
            ACore core;
            using (StartServer(csv, out parameters))
            {
                core = Connect(root, parameters, out connection);
                LoadHistory(core, connection);
                core.RealtimeManager.DisconnectDatafeed(connection, true);
            }
            Assert.Equal(new[] { 1 }, SavedContracts(core).Where(c => c.Symbol == "ABC").Select(c => c.ConId));

            // This gateway lists another symbol first, so ABC would be contract 2 there.
            var other = Path.Combine(root, "other.csv");
            File.WriteAllLines(other, new[] { File.ReadLines(csv).First(), "XYZ,2024-03-05 09:30,1,1,1,1,1" }.Concat(File.ReadLines(csv).Skip(1)));
            using (StartServer(other, out parameters))
            {
                core = Connect(root, parameters, out connection);
                Assert.NotEmpty(LoadHistory(core, connection));
            }
            Assert.Equal(new[] { 1 }, SavedContracts(core).Where(c => c.Symbol == "ABC").Select(c => c.ConId));
        }

        /// <summary>
        /// A history request the gateway refuses (a symbol it has no contract for) fails, and its
        /// range is not stored as loaded: the next request for it goes to the gateway again.
        /// </summary>
        [Fact]
        public void RefusedHistoryRequestIsAskedAgain()
        {
            var root = NewRoot();
            DatafeedConnectParameters parameters;
            using (StartServer(WriteBars(root), out parameters))
            {
                AccountConnection connection;
                var core = Connect(root, parameters, out connection);
                var request = new DatafeedHistoryRequest(new Instrument(core) { Symbol = "XYZ", Name = "XYZ" },
                    new TimeFrame(DatafeedHistoryPeriodicity.Day, 1), new DateTime(2024, 3, 5), new DateTime(2024, 3, 6));

                Assert.Throws<AggregateException>(() => core.HistoryManager.GetHistoryAsync(request).Result);
                Assert.Throws<AggregateException>(() => core.HistoryManager.GetHistoryAsync(request).Result);
            }
        }

        private static IBarStore LoadHistory(ACore core, AccountConnection connection)
        {
            var history = (IDatafeedHistory)core.RealtimeManager.GetDatafeed(connection);
            var request = new DatafeedHistoryRequest(new Instrument(core) { Symbol = "ABC", Name = "ABC" },
                new TimeFrame(DatafeedHistoryPeriodicity.Day, 1), new DateTime(2024, 3, 5), new DateTime(2024, 3, 6));
            IBarStore loaded = null;
            var done = new ManualResetEventSlim();
            history.AsyncGetHistory(1, request, (feed, id, r, bars) => { loaded = bars; done.Set(); });
            Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            return loaded;
        }

        private static IBApi.Contract[] SavedContracts(ACore core)
        {
            using (var stream = core.Cache.Get("IBContracts_Interactive Brokers"))
                return ((ContractsSaveState)new XmlSerializer(typeof(ContractsSaveState)).Deserialize(stream)).Contracts;
        }
    }
}
