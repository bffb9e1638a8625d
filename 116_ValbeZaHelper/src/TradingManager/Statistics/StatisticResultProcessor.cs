using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Statistics;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.Helper.TradingManager.Statistics
{
    public sealed partial class StatisticResultProcessor : IStatisticResultProcessor
    {
        /// <summary>
        /// Collects the trades of every result, drops those the tag filter rejects, and builds one
        /// summary over all of them.
        /// </summary>
        public StatisticResultSummary GenerateSummary(IEnumerable<IStatisticResult> res, TradePerformanceViewType viewType,
                                                      Func<ITradingTrade, bool> tradesFilter)
        {
            // A result whose Trades is null adds nothing, so it never throws here; a null res does
            // throw.
            IEnumerable<ITradingTradeEx> trades = res.SelectMany(r => r.Trades == null ? Enumerable.Empty<ITradingTradeEx>() : r.Trades);
            if (tradesFilter != null)
                trades = trades.Where(CreateTradesFilter(tradesFilter));
            return CreateSummary(trades, viewType, res.ToList());
        }

        /// <summary>
        /// Select trades that satisfy the specified filter rule.
        /// </summary>
        /// <param name="tradesFilter">
        /// &lt;see cref="ITradingTrade.Tag"/> filter rule. Pass <c>null</c>
        /// if statistic results should not be filtered out by tags.
        /// </param>
        /// <returns>Filtered statistic trades</returns>
        private Func<ITradingTradeEx, bool> CreateTradesFilter(Func<ITradingTrade, bool> tradesFilter)
        {
            // Narrows the caller's filter so it applies to the extended trade type; the same
            // predicate decides.
            return tradeEx => tradesFilter(tradeEx.Trade);
        }

        /// <summary>
        /// The whole trade sequence is walked exactly once, so a lazy query from the caller is run
        /// only once here.
        /// </summary>
        private StatisticResultSummary CreateSummary(IEnumerable<ITradingTradeEx> trades, TradePerformanceViewType viewType,
                                                  IList<IStatisticResult> ignoredResults)
        {
            // Trades that are neither long nor short still count in the total group, so l and s
            // together can hold fewer than a.
            ITradingTradesGroup l = new TradesGroup(),
                                s = new TradesGroup(),
                                a = new TradesGroup(),
                                c = new CombosGroup();

            var statisticResultSummary = new StatisticResultSummary
                                      {
                                          WFrXDhcVUW = ignoredResults
                                      };

            int winnersCount = 0;
            double sumProfit = 0;

            foreach (ITradingTradeEx t in trades)
            {
                a.RqeXwQU2G7(t);

                if (t.IsLong)
                    l.RqeXwQU2G7(t);
                else if (t.IsShort)
                    s.RqeXwQU2G7(t);

                // An undecided IsWinner is not counted as a win, yet the trade still counts in the
                // divisor below.
                if (t.IsWinner.IsYes())
                    ++winnersCount;

                sumProfit += t.Profit;

                // Combo trades also stay in the total and the long or short group; c holds them a
                // second time.
                if (t.Type == TradingTradeType.Combo)
                    c.RqeXwQU2G7(t);
            }

            statisticResultSummary.EKIVCKdXMP = l;
            statisticResultSummary.VnpVENC8nh = s;
            statisticResultSummary.JEqVDSQV4v = a;
            statisticResultSummary.kF6Vi5UHDO = c;

            const TradePerformanceViewType viewFlags = TradePerformanceViewType.Total |
                                                       TradePerformanceViewType.Long |
                                                       TradePerformanceViewType.Short;
            // The derived figures are filled only when Total, Long and Short are all set;
            // otherwise they keep their defaults.
            if ((viewType & viewFlags) == viewFlags)
            {
                double meanTagId = a.RadsIYELSA(t1 => (double) t1.Tag.Id);
                double averagePositionSize = a.RadsIYELSA(t1 => t1.Shares/t1.Capital);

                // Win rate in percent, for example 3 winners of 4 trades gives 75; with no trades
                // it is NaN, not zero.
                statisticResultSummary.m0JVT5cLeT = a.Trades.Length > 0
                                                        ? (winnersCount/(double) a.Trades.Length*100.0)
                                                        : double.NaN;

                statisticResultSummary.JEBV8CWyFK = a.Trades.Length > 0 ? (sumProfit/a.Trades.Length) : double.NaN;

                statisticResultSummary.JwdVbwnbdu = sumProfit;

                // A missing entry yields 0 rather than NaN, unlike the win rate and mean profit
                // above.
                statisticResultSummary.mHDVJuNqIx = a.ResultData["Profit/Drawdown"] != null?(double)a.ResultData["Profit/Drawdown"] : 0;
                statisticResultSummary.O5sVhdNbcB = a.ResultData["Profit/BnH"] != null?(double)a.ResultData["Profit/BnH"]:0;

                statisticResultSummary.Lra4A0QMUaGbqYIBuS = meanTagId;
                statisticResultSummary.M1AydAQoZ3EGdB9ly4 =
                    Math.Sqrt(a.RadsIYELSA(t => Math.Pow(t.Tag.Id - meanTagId, 2)));

                statisticResultSummary.AveragePositionSizePercent = averagePositionSize;

                double sumDeviation = a.RadsIYELSA(t => Math.Pow(t.Tag.Id - meanTagId, 3));
                double sumSquaredDeviation = a.RadsIYELSA(t => (t.Tag.Id - meanTagId) * (t.Tag.Id - meanTagId));

                // Guards the division below, since a zero spread of tag ids would divide by zero.
                if (Math.Sqrt(a.RadsIYELSA(t => (t.Tag.Id - meanTagId) * (t.Tag.Id - meanTagId))) > 0)
                {
                    statisticResultSummary.mFij2fQMUanddO4NxU = (sumDeviation / sumSquaredDeviation) /
                                                                Math.Sqrt(sumSquaredDeviation);

                }
                else
                {
                    statisticResultSummary.mFij2fQMUanddO4NxU = 0;
                }
            }

            return statisticResultSummary;
        }

#if UNRESOLVED_API
        // Unused helpers on result members (the trade's and result's tag, the trade's entry and exit time) that no
        // result model has.
        private static int GetTradeTagId(IStatisticResult r)
        {
            return r.Trade.Tag.Id;
        }

        private static double GetTagId(IStatisticResult r)
        {
            return r.Tag.Id;
        }

        private static DateTimeRange GetTradeTimeRange(IStatisticResult r)
        {
            return new DateTimeRange(r.Trade.EntryTime, r.Trade.ExitTime);
        }
#endif

        /// <summary>
        /// Periods are counted back from the current local time, so the same trades can give
        /// different records on another day.
        /// </summary>
        public IEnumerable<StatisticResult4PeriodRecord> GeneratePeriodsReport(IEnumerable<IStatisticResult> res, TradePerformanceViewType viewType,
                                                                               StatisticResultPeriodsType periodsType, Func<ITradingTrade, bool> tradesFilter)
        {
            IEnumerable<ITradingTradeEx> trades = res.SelectMany(r => r.Trades == null ? Enumerable.Empty<ITradingTradeEx>() : r.Trades);

            if (tradesFilter != null)
                trades = trades.Where(CreateTradesFilter(tradesFilter));

            // The list is copied because period building removes trades from it as they are used.
            return GeneratePeriodRecords(trades.ToList(), viewType, res.ToList(), DateTime.Now, GetPeriodTrimmer(periodsType));
        }

        private IEnumerable<StatisticResult4PeriodRecord> GeneratePeriodRecords(IList<ITradingTradeEx> trades, TradePerformanceViewType viewType,
                                                                     IList<IStatisticResult> ignoredResults, DateTime now, Func<DateTime, DateTime> trim)
        {
            // Each pass takes every remaining trade whose trimmed time is at or after d, then
            // moves d back one day; the loop ends only once no trades are left.
            var d = trim(now);
            while (0 < trades.Count)
            {
                // Trades whose trimmed time lies after d are caught in the first pass, so
                // future-dated trades land in the newest record.
                var filtered = trades.Where(t => trim(t.Time) >= d).ToList();
                foreach (var t in filtered)
                    trades.Remove(t);
                // The records are lazy; nothing is grouped until the caller enumerates, and a pass
                // with no matching trades still yields a record built from an empty list.
                yield return CreatePeriodRecord(filtered, viewType, ignoredResults);
                d = d.AddDays(-1);
            }
        }

        private StatisticResult4PeriodRecord CreatePeriodRecord(IEnumerable<ITradingTradeEx> trades, TradePerformanceViewType viewType, IList<IStatisticResult> ignoredResults)
        {
            StatisticResult4PeriodRecord info = new StatisticResult4PeriodRecord
                                                    {
                        WHNXlP58lY = CreateSummary(trades, viewType, ignoredResults)
                                                    };
            return info;
        }
    }
}
