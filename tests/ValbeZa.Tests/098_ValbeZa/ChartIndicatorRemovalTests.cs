using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using DRASALIA;
using Moq;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartIndicatorRemovalTests : ChartTestBase
    {
        /// <summary>
        /// A script's chart removes the indicators it added by their tags: each leaves the chart, its panel and the
        /// chart's template, and the other keeps the id it was given.
        /// </summary>
        [Fact]
        public void ScriptRemovesEachIndicatorByItsTagFromTheChartItsPanelAndTheTemplate()
        {
            var api = new Mock<IApiManager>();
            api.Setup(a => a.TASerializator).Returns(new ValbeZa.API.TASerializator(_core.Object));
            _core.Setup(c => c.ApiManager).Returns(api.Object);
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var script = new ValbeZa.API.Chart(chart, null);
                script.AddIndicator("osc", new PriceOscillator { Fast = 3, Slow = 6, Smooth = 2 });
                script.AddIndicator("sma", new SMA { Period = 4 });
                Assert.Equal(2, chart.PanelsCount);

                script.RemoveIndicator("osc");
                Assert.IsType<SMA>(chart.Indicators.Single());
                Assert.Equal(1, chart.PanelsCount);
                Assert.Single(((ValbeZa.ChartManager.ChartTemplateItem)chart.GetTemplate()).Indicators);

                script.RemoveIndicator("sma");
                Assert.Empty(chart.Indicators);
                Assert.Empty(((ValbeZa.ChartManager.ChartTemplateItem)chart.GetTemplate()).Indicators);
                Assert.Single(Market(chart).MainPanel.Objects.OfType<DataChart>());
            }
        }

        /// <summary>
        /// A chart takes the bar range of another chart's request of its instrument and time frame (as the chart
        /// group hands it on), and nothing from a request of another time frame.
        /// </summary>
        [Fact]
        public void ChartTakesTheBarRangeOfARequestOfItsInstrumentAndTimeFrameOnly()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var end = new DateTime(2024, 1, 25);
                var before = chart.HistoryRequest;
                chart.SynchronizeHistoryRequest(new DatafeedHistoryRequest(_instrument, TimeFrame.Hour1, 10, end, null));
                Assert.Same(before, chart.HistoryRequest);

                chart.SynchronizeHistoryRequest(new DatafeedHistoryRequest(_instrument, TimeFrame.Day1, 10, end, null));
                Assert.Equal(10, chart.HistoryRequest.DaysBack);
                Assert.Equal(end, chart.HistoryRequest.ToDate);
                Assert.Equal(TimeFrame.Day1, chart.HistoryRequest.TimeFrame);
            }
        }

        /// <summary>
        /// A drawing stands above the indicators' plots, even one painted after it, and a drawing shown on top above a
        /// plain one added after it.
        /// </summary>
        [Fact]
        public void DrawingsStandAboveThePlotsAndOneShownOnTopAboveTheOthers()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                DateTime first = chart.Bars[5].Timestamp, last = chart.Bars[15].Timestamp;
                var top = chart.AddDrawingRectangle(0, null, "top", false, first, 140, last, 110, Color.Red, Color.Red, true);
                var plain = chart.AddDrawingRectangle(0, null, "plain", false, first, 140, last, 110, Color.Blue, Color.Blue, false);
                chart.AddIndicator(new SMA { Period = 4 });

                var objects = Market(chart).MainPanel.Objects;
                int plot = objects.FindIndex(o => o is DataChart && o != Market(chart).MasterDataChart);
                Assert.True(plot >= 0);
                Assert.True(objects.IndexOf((IChartPanelObject)((DrawingBase.DrawObjectBase)plain).ChartObject) > plot);
                Assert.Equal(objects.Count - 1, objects.IndexOf((IChartPanelObject)((DrawingBase.DrawObjectBase)top).ChartObject));
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = Market(chart);
                    var pixel = image.GetPixel((int)market.Projection.CoordForValue(10), Geometry.GetYByPrice(market.MainPanel, 125));
                    Assert.True(pixel.R > 200 && pixel.B < 80, pixel.ToString());
                }
            }
        }
    }
}
