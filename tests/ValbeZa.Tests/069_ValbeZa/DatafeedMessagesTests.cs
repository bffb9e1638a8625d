using System;
using ValbeZa.ExtDfPattern;
using ValbeZa.ExtDfPattern.Messages;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ExtDfPattern
{
    public class DatafeedMessagesTests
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
        /// What one side writes the other reads back whole: broker positions and accounts, tick
        /// requests and replies, time-and-sales trades, text and custom messages, and the order
        /// requests and errors.
        /// </summary>
        [Fact]
        public void MessagesArriveWhole()
        {
            var when = new DateTime(2026, 3, 4, 15, 30, 0, DateTimeKind.Local);
            var positions = new DatafeedPositionsMsg();
            positions.Positions.Add(new DatafeedPositionMsg { Account = "ACC1", Symbol = "IBM", PosType = PositionType.Short, LastChangeDateTime = when, Quantity = 70, Price = 101.5 });
            positions.Positions.Add(new DatafeedPositionMsg { Account = "ACC2", Symbol = "MSFT", PosType = PositionType.Long, Quantity = 5, Price = 0 });
            var readPositions = RoundTrip<DatafeedPositionsMsg>(positions);
            Assert.Equal(2, readPositions.Positions.Count);
            var short1 = readPositions.Positions[0];
            Assert.Equal(new object[] { "ACC1", "IBM", PositionType.Short, when, 70, 101.5 },
                new object[] { short1.Account, short1.Symbol, short1.PosType, short1.LastChangeDateTime, short1.Quantity, short1.Price });
            Assert.Equal("MSFT", readPositions.Positions[1].Symbol);
            Assert.Equal(PositionType.Long, readPositions.Positions[1].PosType);

            var accounts = new DatafeedAccountsMsg();
            accounts.Accounts.Add(new DatafeedAccountEx { AccountNumber = "ACC1", IsDemo = true, Currency = Currencies.EUR, SupportedInstrumentTypes = InstrumentTypes.Stock,
                AccountValues = new AccountValues { { AccountItem.NetLiquidation, 2500 } } });
            accounts.Accounts[0].Extensions["Bank"] = "B1";
            var account = RoundTrip<DatafeedAccountsMsg>(accounts).Accounts[0];
            Assert.Equal("ACC1", account.AccountNumber);
            Assert.True(account.IsDemo);
            Assert.Equal(Currencies.EUR, account.Currency);
            Assert.Equal(InstrumentTypes.Stock, account.SupportedInstrumentTypes);
            Assert.Equal(2500, account.AccountValues[AccountItem.NetLiquidation]);
            Assert.Equal("B1", account.Extensions["Bank"]);

            var changed = RoundTrip<DatafeedAccountChangedMsg>(new DatafeedAccountChangedMsg { Args = new DatafeedAccountChangedEventArgs("ACC1", AccountItem.MaintenanceMargin, 12.5) });
            Assert.Equal("ACC1", changed.Args.Account);
            Assert.Equal(AccountItem.MaintenanceMargin, changed.Args.Changes[0].ChangedItem);
            Assert.Equal(12.5, changed.Args.Changes[0].Value);

            var request = RoundTrip<TicksRequestMsg>(new TicksRequestMsg { RequestId = 9, Symbol = "IBM", FromDate = when.AddDays(-1), ToDate = when });
            Assert.Equal(new object[] { 9, "IBM", when.AddDays(-1), when }, new object[] { request.RequestId, request.Symbol, request.FromDate, request.ToDate });

            var ticks = new TicksResponseMsg { RequestId = 9, Symbol = "IBM" };
            ticks.Ticks.Add(new TicksResponseMsg.Tick(when, 101.25, 300));
            ticks.Ticks.Add(new TicksResponseMsg.Tick(when.AddSeconds(1), 101.5, 100));
            var readTicks = RoundTrip<TicksResponseMsg>(ticks);
            Assert.Equal(9, readTicks.RequestId);
            Assert.Null(readTicks.ErrorMsg);
            Assert.Equal(2, readTicks.Ticks.Count);
            Assert.Equal(new object[] { when.AddSeconds(1), 101.5, 100L }, new object[] { readTicks.Ticks[1].Timestamp, readTicks.Ticks[1].Price, readTicks.Ticks[1].Volume });
            Assert.Equal("no data", RoundTrip<TicksResponseMsg>(new TicksResponseMsg { RequestId = 3, Symbol = "IBM", ErrorMsg = "no data" }).ErrorMsg);

            var trade = RoundTrip<TSQuoteMsg>(new TSQuoteMsg { Symbol = "IBM", Timestamp = when, Price = 99.75, Size = 200, Exchange = Exchanges.Nasdaq });
            Assert.Equal(new object[] { "IBM", when, 99.75, 200, Exchanges.Nasdaq }, new object[] { trade.Symbol, trade.Timestamp, trade.Price, trade.Size, trade.Exchange });

            Assert.Equal("hello", RoundTrip<StringMsg>(new StringMsg { Str = "hello" }).Str);
            var alert = RoundTrip<UndefinedMsg>(new UndefinedMsg("OnAlertAdded") { { "Message", "Account 'A' is loaded" } });
            Assert.Equal("OnAlertAdded", alert.CustomType);
            Assert.Equal("Account 'A' is loaded", alert["Message"]);

            Assert.Equal("ACC1", RoundTrip<OrderOperationCancelAllRequest>(new OrderOperationCancelAllRequest { Account = "ACC1" }).Account);
            var close = RoundTrip<CloseOrderRequest>(new CloseOrderRequest { OrderNumber = "N-1", Account = "ACC1" });
            Assert.Equal(new[] { "N-1", "ACC1" }, new[] { close.OrderNumber, close.Account });
            var closed = RoundTrip<ClosedRecoveredOrdersRequestMsg>(new ClosedRecoveredOrdersRequestMsg { Account = "ACC1", FromDt = when });
            Assert.Equal(new object[] { "ACC1", when }, new object[] { closed.Account, closed.FromDt });

            var cancel = new OrderOperationCancelMsg { OrderId = 42, OrderNumber = "N-1", DatafeedData = "d", Account = "ACC1", Symbol = "IBM" };
            var error = RoundTrip<OrderExceptionMsg>(new OrderExceptionMsg(cancel, OrderExceptionMsg.Action.Cancel, new InvalidOperationException("refused")));
            Assert.Equal(new object[] { typeof(InvalidOperationException).FullName, "refused", 42, "N-1", "d", OrderExceptionMsg.Action.Cancel },
                new object[] { error.ExceptionType, error.Message, error.OrderId, error.OrderNumber, error.DatafeedData, error.OrderAction });
        }

        /// <summary>
        /// The registry reuses one recovered-orders message: a second message read into it carries only its own orders.
        /// </summary>
        [Fact]
        public void ReusedRecoveredOrdersMessageHoldsOnlyTheLastOrders()
        {
            var first = new RecoveredOrdersMsg();
            first.Orders.Add(new RecoveredOrderMsg { OrderNumber = "1", Symbol = "IBM", Account = "ACC1", DatafeedData = "", DatafeedMessage = "", Quantity = 10 });
            var second = new RecoveredOrdersMsg();
            second.Orders.Add(new RecoveredOrderMsg { OrderNumber = "2", Symbol = "MSFT", Account = "ACC1", DatafeedData = "", DatafeedMessage = "", Quantity = 5 });
            var read = RoundTrip<RecoveredOrdersMsg>(first);
            var buffer = new byte[second.Size];
            second.Serialize(buffer, 0);
            read.Deserialize(buffer, 5, buffer.Length - 5);
            Assert.Equal("2", Assert.Single(read.Orders).OrderNumber);
        }
    }
}
