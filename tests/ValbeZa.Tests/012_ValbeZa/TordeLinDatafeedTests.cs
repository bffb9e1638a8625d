using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Moq;
using ValbeZa.Plugins;
using ValbeZa.TordeLin;
using Xunit;

namespace ValbeZa.Tests.TordeLin
{
    public class TordeLinDatafeedTests
    {
        /// <summary>
        /// The plug-in's datafeed starts the wrapper program over the named pipes and logs in; the
        /// broker's stand-in refuses the login, and the wrapper's answer turns the connection from
        /// Connecting to Disconnected.
        /// </summary>
        [Fact]
        public void RefusedLoginReachesTheConnectionStatus()
        {
            var manager = new TordeLinDatafeedManager();
            var datafeed = manager.CreateDatafeed(new AccountConnection { ConnectionName = "Paper" });
            datafeed.Initialize(new DatafeedConnectParameters { { "Login", "trader" }, { "Password", "secret" } });
            var statuses = new List<DatafeedConnectionStatus>();
            var answered = new ManualResetEventSlim();
            datafeed.ConnectionStatusChanged += (s, e) =>
            {
                lock (statuses)
                    statuses.Add(datafeed.ConnectionStatus);
                if (datafeed.ConnectionStatus == DatafeedConnectionStatus.Disconnected)
                    answered.Set();
            };

            datafeed.Connect(null, true);
            try
            {
                Assert.True(answered.Wait(30000));
                Assert.Equal(new List<DatafeedConnectionStatus> { DatafeedConnectionStatus.Connecting, DatafeedConnectionStatus.Disconnected }, statuses);
            }
            finally
            {
                datafeed.Disconnect(true);
            }
        }

        /// <summary>
        /// An order the trading manager places on the TordeLin account goes over the pipe to the
        /// wrapper, which submits it to the broker's stand-in; the stand-in's refusal comes back as
        /// the order's Rejected state with the broker's reason, for each of two orders placed together.
        /// </summary>
        [Fact]
        public void PlacedOrderComesBackWithTheBrokersAnswer()
        {
            var core = new Mock<ICore>().Object;
            var manager = new TordeLinDatafeedManager();
            var datafeed = (IDatafeedOrders)manager.CreateDatafeed(new AccountConnection { ConnectionName = "Paper", DatafeedManager = manager });
            datafeed.Initialize(new DatafeedConnectParameters { { "Login", "trader" }, { "Password", "secret" } });
            datafeed.Connect(null, true);
            try
            {
                var trading = new global::ValbeZa.TradingManager.TradingManager();
                trading.Init(core);
                trading.AddDatafeed(datafeed);
                var instrument = new Instrument(core) { Symbol = "IBM", Name = "IBM", PointValue = 1 };
                // Two orders placed together are both in flight over the pipe at once.
                var orders = Enumerable.Range(0, 2).Select(_ => trading.SubmitOrder(new Order4Place { Instrument = instrument, OrderDirection = OrderDirection.Buy, Quantity = 100, Type = OrderType.Limit, Price = 120, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true)).ToList();
                for (var deadline = DateTime.Now.AddSeconds(30); orders.Any(o => o.State == OrderState.PendingSubmit) && DateTime.Now < deadline; )
                    Thread.Sleep(100);

                Assert.All(orders, order => Assert.Equal((OrderState.Rejected, "Not connected to the order server"), (order.State, order.DatafeedMessage)));
            }
            finally
            {
                datafeed.Disconnect(true);
            }
        }

        /// <summary>
        /// The platform's order types and sides go to the broker as its own codes: a Stop as a
        /// stop-market order, a type the broker has no kind for as Unknown.
        /// </summary>
        [Fact]
        public void OrderTypesAndSidesMapToTheBrokersCodes()
        {
            var order = new Mock<ITradingOrder>();
            var expected = new Dictionary<OrderType, MbtOrderType>
            {
                { OrderType.Market, MbtOrderType.Market }, { OrderType.Limit, MbtOrderType.Limit },
                { OrderType.Stop, MbtOrderType.StopMarket }, { OrderType.StopLimit, MbtOrderType.StopLimit },
                { OrderType.Unknown, MbtOrderType.Unknown }
            };
            foreach (var pair in expected)
            {
                order.Setup(o => o.Type).Returns(pair.Key);
                Assert.Equal(pair.Value, MbtHelper.GetNativeMbtOrderType(null, order.Object));
            }
            order.Setup(o => o.OrderDirection).Returns(OrderDirection.Buy);
            Assert.Equal(MbtTradeType.Buy, MbtHelper.GetNativeMbtTradeType(order.Object));
            order.Setup(o => o.OrderDirection).Returns(OrderDirection.Sell);
            Assert.Equal(MbtTradeType.Sell, MbtHelper.GetNativeMbtTradeType(order.Object));
        }
    }
}
