using System;
using System.Collections.Concurrent;
using Moq;
using ValbeZa.Plugins;
using ValbeZa.TradingTechnologies;
using Xunit;

namespace ValbeZa.Tests.TradingTechnologies
{
    public class TTDatafeedTests
    {
        /// <summary>
        /// The plug-in's datafeed starts the wrapper program over the named pipes and logs in with
        /// the client ID and secret; the vendor API's stand-in answers the login as failed, the
        /// wrapper reports it, and the connect throws with its text and leaves the feed disconnected.
        /// </summary>
        [Fact]
        public void RefusedLoginIsReportedByTheConnect()
        {
            var manager = new TTDataFeedManager();
            var datafeed = manager.CreateDatafeed(new AccountConnection { ConnectionName = "Paper" });
            datafeed.Initialize(new DatafeedConnectParameters { { "ClientID", "trader" }, { "ClientSecret", "secret" } });
            try
            {
                var error = Assert.ThrowsAny<Exception>(() => datafeed.Connect(null, true));
                Assert.Contains("TT Login failed", error.Message);
                Assert.Contains("trader", error.Message);
                Assert.Equal(DatafeedConnectionStatus.Disconnected, datafeed.ConnectionStatus);
            }
            finally
            {
                datafeed.Disconnect(true);
            }
        }

        /// <summary>
        /// Starts the wrapper (without a login: the API's stand-in refuses every one, so the wrapper
        /// has no session) and hands the wrapper's answer to an order operation back.
        /// </summary>
        private static OrderChangedEventArgs Answer(Action<IDatafeedOrders, ITradingOrder> operation)
        {
            var datafeed = (TTDatafeed)new TTDataFeedManager().CreateDatafeed(new AccountConnection { ConnectionName = "Paper" });
            var changes = new BlockingCollection<OrderChangedEventArgs>();
            datafeed.OrderChanged += (s, e) => changes.Add(e);
            // As the trading manager places it: its id, the id as its number until the broker numbers it.
            var order = new Mock<ITradingOrder>();
            order.SetupGet(o => o.Id).Returns(7);
            order.SetupGet(o => o.OrderNumber).Returns("7");
            order.SetupGet(o => o.Instrument).Returns(new Instrument(null) { Symbol = "ESZ6", InstrumentType = InstrumentType.Future, Expiry = new DateTime(2026, 12, 18) });
            order.SetupGet(o => o.Type).Returns(OrderType.Limit);
            order.SetupGet(o => o.OrderDirection).Returns(OrderDirection.Buy);
            order.SetupGet(o => o.Quantity).Returns(2);
            order.SetupGet(o => o.Price).Returns(6000.25);
            order.SetupGet(o => o.Tif).Returns(TimeInForce.Day);
            try
            {
                datafeed.StartWrapper();
                operation(datafeed, order.Object);
                Assert.True(changes.TryTake(out var answer, TimeSpan.FromSeconds(20)));
                Assert.Equal("7", answer.OrderNumber);
                return answer;
            }
            finally
            {
                datafeed.Disconnect(true);
            }
        }

        /// <summary>
        /// An order reaches the wrapper over the pipe with its symbol, instrument type and expiry; the
        /// wrapper finds no Trading Technologies instrument for them and refuses the order, which comes
        /// back as the order's rejection with the wrapper's text.
        /// </summary>
        [Fact]
        public void SubmittedOrderIsAnsweredByTheWrapper()
        {
            var answer = Answer((datafeed, order) => datafeed.SubmitOrder(order));
            Assert.Equal(OrderState.Rejected, answer.OrderState);
            Assert.Contains("ESZ6Future|12/18/2026", answer.DatafeedMessage);
            Assert.Contains("can't be mapped to a Trading Technologies instrument", answer.DatafeedMessage);
        }

        /// <summary>
        /// A cancel the wrapper can't carry out refuses the cancel, not the order.
        /// </summary>
        [Fact]
        public void FailedCancelIsACancelRejection()
        {
            Assert.Equal(OrderState.CancelRejected, Answer((datafeed, order) => datafeed.CancelOrder(order)).OrderState);
        }
    }
}
