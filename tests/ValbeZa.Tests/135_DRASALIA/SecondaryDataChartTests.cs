using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRASALIA;
using Moq;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.DRASALIA
{
    /// <summary>
    /// A secondary data chart (another instrument's bars against the chart's) is drawn as a line of its bars' prices;
    /// a bar without a price gets its price calculator's, with the panel's slack coefficients, and an inverted series
    /// is negated. 098's secondary chart loader puts an added instrument's bars against the chart's.
    /// </summary>
    public class SecondaryDataChartTests : ValbeZa.Tests.ChartManager.ChartTestBase
    {
        [Fact]
        public void SecondarySeriesIsDrawnAsALineOfItsPricesInItsPen()
        {
            using (var chart = new MarketChart { Size = new Size(400, 400) })
            {
                chart.ChartProperties = new MarketChartTests.ChartView { ShowCols = 20 };
                chart.MasterDataChart = new DataChart { Period = 60 };
                for (int i = 0; i < 20; i++)
                    chart.MasterDataChart.Add(new CandleBar(new DateTime(2024, 1, 2, 9, i, 0), 100, 101, 99, 100.5));
                chart.AddPanel(0.6).Objects.Add(chart.MasterDataChart);
                var secondary = new SecondaryDataChart(chart.MasterDataChart) { Period = 60, PriceCalculator = (h, l, c) => c };
                for (int i = 0; i < 20; i++)
                    secondary.Add(new SecondaryTickBar(40, 80, 20, 50, chart.MasterDataChart.GetDate(i)) { Data = i < 10 ? 30 : 70 });
                secondary.AddTag(new global::DRASALIA.Tags.TagDrawingProperties(new Pen(Color.Blue, 3)));
                ChartPanel own = chart.AddPanel(0.4);
                own.Objects.Add(secondary);
                own.mAutoScale = false;
                own.Min = 0;
                own.Max = 100;

                using (Bitmap image = chart.Draw2Image(false))
                {
                    int x = (int)((chart.Projection.CoordForValue(3) + chart.Projection.CoordForValue(4)) / 2);
                    Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(x, Geometry.GetYByPrice(own, 30)).ToArgb());
                    Assert.NotEqual(Color.Blue.ToArgb(), image.GetPixel(x, Geometry.GetYByPrice(own, 50)).ToArgb());
                    x = (int)((chart.Projection.CoordForValue(14) + chart.Projection.CoordForValue(15)) / 2);
                    Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(x, Geometry.GetYByPrice(own, 70)).ToArgb());
                }
            }
        }

        [Fact]
        public void BarWithoutPriceTakesTheCalculatorsWithSlackAndInvertedSeriesIsNegated()
        {
            using (var chart = new MarketChart { Size = new Size(400, 400) })
            {
                ChartPanel panel = chart.AddPanel(1);
                panel.SlackCoefOpen = 0.5;
                panel.SlackCoefClose = 0.5;
                var date = new DateTime(2024, 1, 2);
                var secondary = new SecondaryDataChart(new DataChart()) { PriceCalculator = (h, l, c) => (h + l) / 2 };
                secondary.Add(new SecondaryTickBar(10, 14, 8, 12, date));
                secondary.Add(new SecondaryTickBar(10, 14, 8, 12, date.AddDays(1)) { Data = 5 });

                var visual = (CandleBar)secondary.GetVisual(0, panel);
                Assert.Equal(new[] { 11, 11, 12, 11, 11.5 }, new[] { visual.Data, visual.Open, visual.High, visual.Low, visual.Close });
                Assert.Equal(0, secondary.Get(0).Data);
                Assert.Equal(12, ((CandleBar)secondary.GetVisual(1, panel)).Close);

                secondary.IsInverted = true;
                visual = (CandleBar)secondary.GetVisual(0, panel);
                Assert.Equal(new[] { -11, -11, -11, -12, -11.5 }, new[] { visual.Data, visual.Open, visual.High, visual.Low, visual.Close });
                Assert.Equal(-5, secondary.GetVisual(1, panel).Data);
            }
        }

        [Fact]
        public void LoadedInstrumentStandsAtTheChartsBarsWithGapsWhereItHasNone()
        {
            var chart = OpenChart();
            var other = new Instrument(_core.Object) { Symbol = "OTHER", InstrumentType = InstrumentType.Stock };
            // The other instrument's bars on every second day of the chart's, closing at 500 + the day.
            var store = new BarStore(other, TimeFrame.Day1);
            for (int i = 0; i < 30; i += 2)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), 500, 510, 490, 500 + i, 10));
            var source = new Mock<IExternalDataSource>();
            source.Setup(s => s.Store).Returns(store);

            chart.LoadInstrument(other, source.Object, Color.Purple);

            var line = Market(chart).Panels[1].Objects.OfType<SecondaryDataChart>().Single();
            Assert.Equal(30, line.Count);
            Assert.Equal(504, line.Get(4).Data);
            Assert.True(double.IsNaN(line.Get(5).Data));
            Assert.Equal(Color.Purple.ToArgb(), line.GetTag<global::DRASALIA.Tags.TagDrawingProperties>().Pen.Color.ToArgb());
        }
    }
}
