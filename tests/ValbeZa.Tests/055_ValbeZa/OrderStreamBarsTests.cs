using System;
using System.Linq;
using ValbeZa.OrderStream;
using ValbeZa.OrderStream.BarBuilder;
using ValbeZa.OrderStream.Indicators;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.OrderStream
{
    public class OrderStreamBarsTests
    {
        [Fact]
        public void RealtimeTradesBuildOrderFlowBarsByLevelAndSide()
        {
            var instrument = new Instrument((ICore)null) { Symbol = "ESOF", Name = "ESOF", InstrumentType = InstrumentType.Future, NativeTickSize = 0.25 };
            var manager = OrderStreamManager.Instance;
            var series = manager.GetData(instrument, typeof(TimeOrderStreamBarBuilder), 2, 0, VolumeBarsType.AskBidVolume, 0);
            var builder = (TimeOrderStreamBarBuilder)OrderStreamBarBuilderFactory.Create(TimeFrame.Minute1, instrument);
            Assert.Empty(series.GetBars(builder));
            var t0 = new DateTime(2026, 12, 1, 10, 0, 10);
            manager.OnLevel1(new Level1Quote(instrument, 100.25, 100.0, 100.0, 5, 5, 0, t0, Exchanges.Cme, Level1Quote.UpdateType.Ask, t0.Date, true));
            void Trade(int second, double price, int size) => manager.OnTimeSales(new DatafeedTimeSalesInfo(instrument, t0.AddSeconds(second), price, size, Exchanges.Cme));
            Trade(0, 100.25, 10);  // at the ask: bought, level 100.0 (two ticks a level)
            Trade(5, 100.0, 4);    // at the bid: sold, level 100.0
            Trade(10, 100.5, 3);   // above the ask: bought, level 100.5
            Trade(60, 100.0, 7);   // next minute, at the bid
            Trade(61, 100.1, 2);   // between bid and ask: no side

            var bars = series.GetBars(builder);
            Assert.Equal(2, bars.Count);
            var first = bars[0];
            Assert.Equal(new DateTime(2026, 12, 1, 10, 0, 0), first.Time);
            Assert.Equal(new[] { 100.0, 100.5 }, first.AskBidRows.Keys.OrderBy(k => k));
            Assert.Equal(10, first.AskBidRows[100.0].AskVolume);
            Assert.Equal(4, first.AskBidRows[100.0].BidVolume);
            Assert.Equal(3, first.AskBidRows[100.5].AskVolume);
            Assert.Equal(17, first.Volume);
            Assert.Equal(9, first.Delta);
            Assert.Equal(100.5, first.High);
            var second = bars[1];
            Assert.Equal(1, second.Index);
            Assert.Equal(9, second.Volume);
            Assert.Equal(-7, second.Delta);
            Assert.Equal(2, second.AggregatedDelta);
            Assert.Equal(2, second.AskBidRows[100.0].TradesCount);

            // The footprint indicator over the chart's minute bars takes the order-flow bar of each
            // (none for the minute without trades).
            var store = new BarStore(instrument, TimeFrame.Minute1);
            for (int i = 0; i < 3; i++)
                store.Add(new Bar(t0.Date.AddHours(10).AddMinutes(i), 100, 101, 99, 100, 10));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            var footprint = new ValbeZa.OrderStream.Indicators.OrderStream { QuotesPerLevel = 2, BarsType = VolumeBarsType.AskBidVolume, MultiBars = multiBars };
            footprint.Update();
            Assert.True(footprint.Loaded);
            Assert.Equal(new[] { first.Time, second.Time }, footprint.Bars4Paint.Select(b => b.Time));

            // Painted: the first bar's level 100.0 (more bought) in the grow colour, the second's
            // (only sold) in the fall colour.
            using (var bitmap = new System.Drawing.Bitmap(200, 100))
            using (var g = System.Drawing.Graphics.FromImage(bitmap))
            {
                footprint.OnPaint(g, new System.Drawing.Rectangle(0, 0, 200, 100), 99.5, 101);
                Assert.Equal(footprint.GrowColor.ToArgb(), bitmap.GetPixel(90, 60).ToArgb());
                Assert.Equal(footprint.FallColor.ToArgb(), bitmap.GetPixel(190, 60).ToArgb());
            }
        }
    }
}
