using System;
using System.Linq;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValmeTor.Base;
using ValmeTor.EntryEscorts;
using ValmeTor.Gold.AnalyzerEscort;
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class EntrySignalTests
    {
        private static double[][] Bars(params double[] closes) => closes.Select(c => new[] { c, c + 1, c - 1, c }).ToArray();

        /// <summary>
        /// The escort's direction and entry price after a bar update over the first count bars.
        /// </summary>
        private static string Signal(EntryBase entry, double[][] bars, int count)
        {
            entry.SetUp(StopBarByBarTests.Feeder(bars, count));
            entry.PerformBarUpdate();
            return entry.TradeDirection == TradeDirection.Flat ? null : entry.TradeDirection + " " + entry.GetEntryPrice();
        }

        /// <summary>
        /// The eight train, run by the analyzer-escort column: long on the first bar wholly above the SMA 8 of the
        /// closes, short on the first wholly below it, a stop one tick beyond the bar; the signal places its order.
        /// </summary>
        [Fact]
        public void TheEightTrainSignalsTheFirstBarBeyondTheSma8AndTheColumnPlacesItsOrder()
        {
            var bars = Bars(100, 100, 100, 100, 100, 100, 100, 100, 99, 98, 97, 96, 97, 100, 104, 105, 100, 95, 92);
            var signals = Enumerable.Range(10, bars.Length - 9).Select(n => Signal(new Entry_EightTrain(), bars, n)).ToArray();
            Assert.Equal(new[] { "Sell 96.75", null, null, null, "Buy 101.25", null, null, null, "Sell 93.75", null }, signals);

            var core = HedgeEscortTests.Trade(out var instrument, out var quotes);
            AnalyzerEscortManager.Get(core).SetupManager.GetAllEntries("Day").escorts.Add(new Entry_EightTrain { Direction = Directions.LongOnly });
            var store = new BarStore(instrument, TimeFrame.Day1);
            for (int i = 0; i < 14; i++)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), bars[i][0], bars[i][1], bars[i][2], bars[i][3], 100));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            var column = new AnalyzerEscortColumn { Session = "Day", MultiBars = multiBars };
            column.Update();
            column.ActivateSignal();
            var order = core.TradingManager.RegisteredOrders.Single(o => o.Name == "Entry_EightTrain");
            Assert.Equal(OrderDirection.Buy, order.OrderDirection);
            Assert.Equal(101.01, order.StopPrice, 6); // the instrument's tick of 0.01 above the bar
        }

        /// <summary>
        /// The climactic divergence: a new low of the look-back whose distance to the SMA 20 stays above that of the
        /// earlier low gives a long signal; the fall into the earlier low and the lows before the new one give none.
        /// </summary>
        [Fact]
        public void TheClimacticDivergenceSignalsANewLowTheDistanceToTheSma20DoesNotConfirm()
        {
            var bars = Bars(Enumerable.Repeat(100.0, 22).Concat(new[] { 96, 92, 88, 86, 90, 94, 97, 98, 97, 96, 95, 94, 93, 92, 91, 90, 89, 88, 87, 87, 86.5, 85.5, 88 }).ToArray());
            var entry = new Entry_ClimacticDivergence { Direction = Directions.LongAndShort, EntryAgainstTheReferenceMarket = true };
            var signals = Enumerable.Range(26, bars.Length - 25).Select(n => Signal(entry, bars, n)).ToArray();
            Assert.Equal("Buy 86.75", signals[43 - 25]);
            Assert.Single(signals.Where(s => s != null));
        }
    }
}
