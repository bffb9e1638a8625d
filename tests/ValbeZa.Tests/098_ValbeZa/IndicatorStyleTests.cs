using System;
using System.Drawing;
using DRASALIA;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class IndicatorStyleTests : ChartTestBase
    {
        private class CloseDots : Indicator
        {
            protected override void OnInit()
            {
                Add(new OutputDescriptor(new Pen(Color.Red, 2), OutputSerieDrawStyle.Dot, "Close"));
            }

            protected override void OnCalculate()
            {
                OutSeries.Set(Close[0]);
            }
        }

        [Fact]
        public void OutputsArePaintedInTheirStylesAndColoursAndNBarsDownHasItsOwnPanel()
        {
            IChart chart = OpenChart();
            using ((IDisposable)chart)
            {
                chart.AddIndicator(new NBarsDown { BarCount = 2, BarDown = true });
                Assert.Equal(2, chart.PanelsCount);
                // VOL's bars in its blue pen; VolumeUpDown's in the up colour of each rising bar.
                chart.AddIndicator(new VOL());
                chart.AddIndicator(new VolumeUpDown());
                chart.AddIndicator(new CloseDots());
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = Market(chart);
                    for (int i = 5; i < 28; i++)
                    {
                        int x = (int)market.Projection.CoordForValue(i), gap = (int)((x + market.Projection.CoordForValue(i + 1)) / 2);
                        foreach (var panel in new[] { 2, 3 })
                        {
                            var color = panel == 2 ? Color.Blue : Color.Lime;
                            var p = market.Panels[panel];
                            int top = Geometry.GetYByPrice(p, 100), bottom = Geometry.GetYByPrice(p, 0) - 1;
                            Assert.True(bottom > top + 4);
                            // From the value down to zero at the bar, nothing between bars.
                            foreach (var y in new[] { top + 2, (top + bottom) / 2, bottom })
                                Assert.Equal(color.ToArgb(), image.GetPixel(x, y).ToArgb());
                            Assert.NotEqual(color.ToArgb(), image.GetPixel(gap, (top + bottom) / 2).ToArgb());
                        }
                        // A dot at each close, no line between them.
                        Assert.Equal(Color.Red.ToArgb(), image.GetPixel(x, Geometry.GetYByPrice(market.MainPanel, 100 + 2 * i)).ToArgb());
                        Assert.NotEqual(Color.Red.ToArgb(), image.GetPixel(gap, Geometry.GetYByPrice(market.MainPanel, 101 + 2 * i)).ToArgb());
                    }
                }
            }
        }
    }
}
