using System;
using System.Drawing;
using DRASALIA;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartBarColourTests : ChartTestBase
    {
        /// <summary>
        /// Colours the body of bar 10 and the background behind bar 12.
        /// </summary>
        private class MarkBars : Indicator
        {
            protected override void OnInit()
            {
                IsOverlay = true;
                Add(new OutputDescriptor(Color.Black, "mark"));
            }

            protected override void OnCalculate()
            {
                if (ProcessingBarIndex == 10)
                    BarColor = Color.Blue;
                if (ProcessingBarIndex == 12)
                    BackColor = Color.Yellow;
            }
        }

        [Fact]
        public void AnIndicatorsBarAndBackColoursPaintItsBars()
        {
            IChart chart = OpenChart();
            using ((IDisposable)chart)
            {
                chart.AddIndicator(new MarkBars());
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = Market(chart);
                    Func<int, double, Color> at = (bar, price) => image.GetPixel((int)market.Projection.CoordForValue(bar), Geometry.GetYByPrice(market.MainPanel, price));
                    // The body (between open 99+2i and close 100+2i) of bar 10 in blue, of bar 11 not.
                    Assert.Equal(Color.Blue.ToArgb(), at(10, 119.5).ToArgb());
                    Assert.NotEqual(Color.Blue.ToArgb(), at(11, 121.5).ToArgb());
                    // Below bar 12 the background is yellow, below bar 13 not.
                    Assert.Equal(Color.Yellow.ToArgb(), at(12, 110).ToArgb());
                    Assert.NotEqual(Color.Yellow.ToArgb(), at(13, 112).ToArgb());
                }
            }
        }
    }
}
