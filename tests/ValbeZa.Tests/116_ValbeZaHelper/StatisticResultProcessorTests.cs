using System.Collections.Generic;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Helper.TradingManager.Statistics;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Statistics;
using Xunit;

namespace ValbeZa.Tests.Helper
{
    public class StatisticResultProcessorTests
    {
        private sealed class Tag : ITradingTradeTag
        {
            public int Id { get; set; }
        }

        private static TradingTradeEx Closed(double profit, bool isLong, int tagId)
        {
            return new TradingTradeEx(new ValbeZa.Helper.TradingManager.Trade(), new TradeState(), 0, 0, 1, profit, isLong, 0, 0, 0, 1, new Tag { Id = tagId });
        }

        /// <summary>
        /// Over all, long and short trades: a won, a lost and a flat trade give a win rate of a third (the
        /// flat one counts in the divisor), the mean and total profit and the profit against the drawdown.
        /// </summary>
        [Fact]
        public void SummaryOfAllLongAndShortTrades()
        {
            var result = new TradesStatisticValueProcessor().Process(new List<TradingTradeEx> { Closed(30, true, 1), Closed(-10, false, 3), Closed(0, true, 2) });
            var summary = new TradesStatisticResultProcessor().GenerateSummary(new[] { result },
                TradePerformanceViewType.Total | TradePerformanceViewType.Long | TradePerformanceViewType.Short, t => true);

            Assert.Equal(100.0 / 3, summary.m0JVT5cLeT, 6);
            Assert.Equal(20.0 / 3, summary.JEBV8CWyFK, 6);
            Assert.Equal(20, summary.JwdVbwnbdu);
            Assert.Equal(2, summary.mHDVJuNqIx);
            Assert.Equal(2, summary.EKIVCKdXMP.Trades.Length);
            Assert.Single(summary.VnpVENC8nh.Trades);
            Assert.Equal(2, summary.Lra4A0QMUaGbqYIBuS);
            Assert.Equal(System.Math.Sqrt(2.0 / 3), summary.M1AydAQoZ3EGdB9ly4, 6);
        }
    }
}
