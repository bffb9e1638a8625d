using System;
using ValbeZa.ExtDfPattern;
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.TordeLinWrapper
{
    public class WrapperMessagesTests
    {
        private static T RoundTrip<T>(MessageBase msg) where T : MessageBase, new()
        {
            var buffer = new byte[msg.Size];
            msg.Serialize(buffer, 0);
            var read = new T();
            read.Deserialize(buffer, 5, buffer.Length - 5);
            return read;
        }

        /// <summary>
        /// The wrapper's answers arrive whole on the plug-in's side: a new order's change keeps the
        /// order change, account and symbol beside the platform's order id, and a history reply keeps
        /// its bars in order.
        /// </summary>
        [Fact]
        public void WrapperAnswersArriveWhole()
        {
            var change = RoundTrip<NewOrderChangedEventArgsMsg>(new NewOrderChangedEventArgsMsg(42, new OrderChangedEventArgs
            {
                OrderNumber = "A-7",
                OrderState = OrderState.PartFilled,
                FilledQuantity = 40,
                FilledPrice = 101.25,
                DatafeedMessage = "partial"
            }) { Account = "ACC1", Symbol = "IBM" });
            Assert.Equal(42, change.OrderId);
            Assert.Equal("ACC1", change.Account);
            Assert.Equal("IBM", change.Symbol);
            Assert.Equal("A-7", change.Args.OrderNumber);
            Assert.Equal(OrderState.PartFilled, change.Args.OrderState);
            Assert.Equal(40, change.Args.FilledQuantity);
            Assert.Equal(101.25, change.Args.FilledPrice);
            Assert.Equal("partial", change.Args.DatafeedMessage);

            var reply = new HistoryResponseMsg { RequestId = 3, Symbol = "IBM" };
            reply.Bars.Add(new HistoryResponseMsg.Bar(new DateTime(2026, 1, 2), 1, 3, 0.5, 2, 100));
            reply.Bars.Add(new HistoryResponseMsg.Bar(new DateTime(2026, 1, 5), 2, 4, 1.5, 3, 200));
            var bars = RoundTrip<HistoryResponseMsg>(reply);
            Assert.Equal(3, bars.RequestId);
            Assert.Null(bars.ErrorMsg);
            Assert.Equal(2, bars.Bars.Count);
            Assert.Equal(new DateTime(2026, 1, 5), bars.Bars[1].Timestamp);
            Assert.Equal(4, bars.Bars[1].High);
            Assert.Equal(200, bars.Bars[1].Volume);
        }
    }
}
