using System;
using System.Drawing;
using System.Linq;
using Moq;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.OrderStream;
using ValbeZa.OrderStream.BarBuilder;
using ValbeZa.OrderStream.Control;
using ValbeZa.OrderStream.Indicators;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.OrderStream
{
    public class OrderStreamStatsTests
    {
        private static readonly DateTime T0 = new DateTime(2026, 12, 1, 10, 0, 0);

        /// <summary>
        /// Two minutes of trades of a new instrument: the first bought 13 and sold 4 (close 100.5),
        /// the second sold 7 (close 100.1); the indicator runs over the chart's two minute bars.
        /// </summary>
        private static T Run<T>(string symbol, Mock<IChart> chart = null) where T : OrderStreamStatisticsIndicatorBase, new()
        {
            var instrument = new Instrument((ICore)null) { Symbol = symbol, Name = symbol, InstrumentType = InstrumentType.Future, NativeTickSize = 0.25 };
            var manager = OrderStreamManager.Instance;
            manager.GetData(instrument, typeof(TimeOrderStreamBarBuilder), 2, 0, VolumeBarsType.AskBidVolume, 0);
            manager.OnLevel1(new Level1Quote(instrument, 100.25, 100.0, 100.0, 5, 5, 0, T0, Exchanges.Cme, Level1Quote.UpdateType.Ask, T0.Date, true));
            void Trade(int second, double price, int size) => manager.OnTimeSales(new DatafeedTimeSalesInfo(instrument, T0.AddSeconds(second), price, size, Exchanges.Cme));
            Trade(0, 100.25, 10);
            Trade(5, 100.0, 4);
            Trade(10, 100.5, 3);
            Trade(60, 100.0, 7);
            Trade(61, 100.1, 2);

            var store = new BarStore(instrument, TimeFrame.Minute1);
            store.Add(new Bar(T0, 100, 101, 99, 100, 10));
            store.Add(new Bar(T0.AddMinutes(1), 100, 101, 99, 100, 10));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            var indicator = new T { QuotesPerLevel = 2, BarsType = VolumeBarsType.AskBidVolume, MultiBars = multiBars };
            chart = chart ?? new Mock<IChart>();
            chart.Setup(c => c.FirstBarTimeVisible).Returns(T0);
            chart.Setup(c => c.LastBarTimeVisible).Returns(T0.AddMinutes(1));
            indicator.SetChart(chart.Object, 0);
            indicator.Update();
            return indicator;
        }

        private static double Output(IndicatorBase indicator, string name, int barsAgo)
        {
            return indicator.Outputs[indicator.OutputDescriptors.ToList().FindIndex(o => o.Name == name)][barsAgo];
        }

        [Fact]
        public void LineStatsPlotEachBarsVolumesAndDeltaInTheLevelsOutputs()
        {
            var stats = Run<OrderStreamLineStats>("OSLINE");
            Assert.Equal(new[] { 17.0, 9.0 }, new[] { Output(stats, "Volume", 1), Output(stats, "Volume", 0) });
            Assert.Equal(new[] { 13.0, 0.0 }, new[] { Output(stats, "BuyVolume", 1), Output(stats, "BuyVolume", 0) });
            Assert.Equal(4.0, Output(stats, "SellVolume", 1));
            Assert.Equal(new[] { 9.0, -7.0 }, new[] { Output(stats, "Delta", 1), Output(stats, "Delta", 0) });
        }

        [Fact]
        public void AggregatedDeltaLineSumsTheDeltasOfTheBars()
        {
            var line = Run<OrderStreamAggregatedDeltaLine>("OSAGG");
            Assert.Equal("AggregatedDelta", line.OutputDescriptors[0].Name);
            Assert.Equal(new[] { 9.0, 2.0 }, new[] { line.Outputs[0][1], line.Outputs[0][0] });
        }

        [Fact]
        public void CellStatsPaintACellForEachVolumeLevelOfTheVisibleBars()
        {
            // 60-pixel bars 10 pixels apart; a price's y is (101 - price) * 100, so the levels 100.5
            // and 100.0 stand at y 50 and 100; the cells of a bar are 58 pixels wide from x 26.
            var chart = new Mock<IChart>();
            chart.Setup(c => c.BarWidth).Returns(60);
            chart.Setup(c => c.BarSpace).Returns(10);
            chart.Setup(c => c.CanvasRight).Returns(400);
            chart.Setup(c => c.CanvasBottom).Returns(300);
            chart.Setup(c => c.GetYByValue(It.IsAny<double>(), 0)).Returns((double v, int p) => (int)Math.Round((101 - v) * 100));
            chart.Setup(c => c.GetXByBarIndex(It.IsAny<int>())).Returns((int i) => 40 + 70 * i);
            var cells = Run<OrderStreamCellStats>("OSCELL", chart);
            using (var bitmap = new Bitmap(400, 300))
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Black);
                cells.OnPaint(g, new Rectangle(0, 0, 400, 300), 99, 101);
                Assert.Equal(Color.Gray.ToArgb(), bitmap.GetPixel(83, 60).ToArgb());
                Assert.Equal(Color.Gray.ToArgb(), bitmap.GetPixel(83, 120).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(83, 40).ToArgb());
                // Each cell is one level (50 pixels) high, so nothing is painted below the lower one.
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(83, 170).ToArgb());
            }
        }

        [Fact]
        public void LineStatsPaintEachPriceLevelOneLevelHigh()
        {
            // A price's y is (101 - price) * 100 and a level is 0.5 high (2 ticks of 0.25), so each level
            // is 50 pixels high: the level 100.0 of the first bar (x 10) is painted from y 100 to 150.
            var chart = new Mock<IChart>();
            chart.Setup(c => c.BarWidth).Returns(60);
            chart.Setup(c => c.CanvasRight).Returns(400);
            chart.Setup(c => c.CanvasBottom).Returns(300);
            chart.Setup(c => c.GetYByValue(It.IsAny<double>(), 0)).Returns((double v, int p) => (int)Math.Round((101 - v) * 100));
            chart.Setup(c => c.GetXByBarIndex(It.IsAny<int>())).Returns((int i) => 40 + 70 * i);
            var stats = Run<OrderStreamLineStats>("OSPAINT", chart);
            stats.Statistics.Params.Insert(0, new StatisticLevelParams(StatLevel.DeltaShift, true, Color.Gray, "DeltaShift") { Location = LocationType.Price });
            using (var bitmap = new Bitmap(400, 300))
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Black);
                stats.OnPaint(g, new Rectangle(0, 0, 400, 300), 99, 101, true);
                Assert.NotEqual(Color.Black.ToArgb(), bitmap.GetPixel(20, 120).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(20, 180).ToArgb());
            }
        }
    }
}
