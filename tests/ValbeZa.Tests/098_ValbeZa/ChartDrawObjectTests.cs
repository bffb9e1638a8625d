using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using DRASALIA;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartDrawObjectTests : ChartTestBase
    {
        private static int RedPixelsInRow(IChart chart, double price)
        {
            using (var image = (Bitmap)chart.Draw2Image(false, false))
            {
                int y = Geometry.GetYByPrice(Market(chart).MainPanel, price);
                // The line may be smoothed over the rows around the price: reddish, not the grid's grey.
                return Enumerable.Range(0, image.Width).Count(x => Enumerable.Range(y - 1, 3).Select(v => image.GetPixel(x, v)).Any(p => p.R > 200 && p.R - p.G > 80 && p.R - p.B > 80));
            }
        }

        [Fact]
        public void ALineAPlugInDrawsIsPaintedReplacedUnderItsTagAndRemoved()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                Assert.Equal(0, RedPixelsInRow(chart, 150));
                var line = chart.AddDrawingHorizontalLine(0, null, "level", false, 150, Color.Red, DashStyle.Solid, 1);
                Assert.True(RedPixelsInRow(chart, 150) > 250);

                // The same tag again moves the line: one drawing, at the new price.
                var moved = chart.AddDrawingHorizontalLine(0, null, "level", false, 120, Color.Red, DashStyle.Solid, 1);
                Assert.Equal(new IDrawObject[] { moved }, chart.GetDrawObjects());
                Assert.Equal(0, RedPixelsInRow(chart, 150));
                Assert.True(RedPixelsInRow(chart, 120) > 250);
                Assert.NotEqual(line.Id, moved.Id);

                // A vertical line runs down the panel at its bar.
                var vertical = chart.AddDrawingVerticalLine(0, null, "day", new DateTime(2024, 1, 16), Color.Red, DashStyle.Solid, 1);
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    int x = (int)Market(chart).Projection.CoordForValue(15);
                    Assert.True(Enumerable.Range(20, 300).Count(y => Enumerable.Range(x - 1, 3).Any(v => image.GetPixel(v, y) is Color p && p.R > 200 && p.R - p.G > 80 && p.R - p.B > 80)) > 250);
                }
                Assert.True(chart.RemoveDrawObject(vertical));

                // Another tag stands beside it; removing by id takes only that one.
                var trend = chart.AddDrawingTrendLine(0, null, "trend", false, new DateTime(2024, 1, 3), 104, new DateTime(2024, 1, 28), 154, Color.Blue, DashStyle.Solid, 2);
                Assert.Equal(2, chart.GetDrawObjects().Count());
                Assert.False(chart.RemoveDrawObject(line.Id));
                Assert.True(chart.RemoveDrawObject(moved.Id));
                Assert.Equal(0, RedPixelsInRow(chart, 120));
                Assert.Equal(new IDrawObject[] { trend }, chart.GetDrawObjects());
            }
        }

        [Fact]
        public void DrawingsStayOnTheChartWhenItsBarsAreLoadedAgain()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                chart.AddDrawingHorizontalLine(0, null, "level", false, 150, Color.Red, DashStyle.Solid, 1);
                chart.ReloadChart();
                for (var wait = DateTime.Now.AddSeconds(20); chart.HistoryRequestPending != null && DateTime.Now < wait; Thread.Sleep(10))
                    System.Windows.Forms.Application.DoEvents();
                Assert.True(RedPixelsInRow(chart, 150) > 250);
            }
        }

        [Fact]
        public void ARayRunsOnPastItsSecondPointAnExtendedLineBeforeItsFirstToo()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                // Through the bars of January 3rd (index 2) at 104 and January 10th (index 9) at 118: two a bar.
                chart.AddDrawingRay(0, null, "ray", false, new DateTime(2024, 1, 3), 104, new DateTime(2024, 1, 10), 118, Color.Red, DashStyle.Solid, 1);
                // An extended line runs on before its first point too.
                chart.AddDrawingExtendedLine(0, null, "line", false, new DateTime(2024, 1, 10), 150, new DateTime(2024, 1, 15), 150, Color.Red, DashStyle.Solid, 1);
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = Market(chart);
                    int x = (int)market.Projection.CoordForValue(25);
                    int y = Geometry.GetYByPrice(market.MainPanel, 104 + 2 * (25 - 2));
                    Assert.Contains(Enumerable.Range(y - 2, 5).Select(v => image.GetPixel(x, v)), p => p.R > 200 && p.R - p.G > 80 && p.R - p.B > 80);
                    y = Geometry.GetYByPrice(market.MainPanel, 150);
                    Assert.Contains(Enumerable.Range(y - 1, 3).Select(v => image.GetPixel((int)market.Projection.CoordForValue(2), v)), p => p.R > 200 && p.R - p.G > 80 && p.R - p.B > 80);
                }
            }
        }

        [Fact]
        public void AnUpTriangleStandsBelowItsPriceADownTriangleAbove()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                // Away from the candles: over the early bars, under the late ones.
                chart.AddDrawingTriangleUp(0, null, "up", false, new DateTime(2024, 1, 6), 150, Color.Red);
                chart.AddDrawingTriangleDown(0, null, "down", false, new DateTime(2024, 1, 21), 120, Color.Red);
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = Market(chart);
                    Func<int, double, int, bool> red = (index, price, dy) =>
                    {
                        var p = image.GetPixel((int)market.Projection.CoordForValue(index), Geometry.GetYByPrice(market.MainPanel, price) + dy);
                        return p.R > 200 && p.R - p.G > 80 && p.R - p.B > 80;
                    };
                    Assert.True(red(5, 150, 8));
                    Assert.False(red(5, 150, -8));
                    Assert.True(red(20, 120, -8));
                    Assert.False(red(20, 120, 8));
                }
            }
        }

        [Fact]
        public void AFixedTextStandsAtItsPlaceOfThePanel()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                chart.AddDrawingTextFixed(0, null, "nodata", "NO DATA", TextPosition.TopLeft, Color.Red, new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold), Color.Empty, Color.Empty);
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    Func<int, int, int, int, int> redIn = (left, top, width, height) =>
                        Enumerable.Range(left, width).Sum(x => Enumerable.Range(top, height).Count(y => image.GetPixel(x, y) is Color p && p.R > 200 && p.R - p.G > 80 && p.R - p.B > 80));
                    // In the top left corner of the plot area (the candles there are green and low), nowhere at the bottom left.
                    int left = Market(chart).LeftMargin;
                    Assert.True(redIn(left, 0, 100, 30) > 30);
                    Assert.Equal(0, redIn(left, image.Height - 60, 100, 30));
                }
            }
        }
        [Fact]
        public void ADotAPlugInDrawsIsPaintedAtItsBarAndPrice()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var dot = chart.AddDrawingDot(0, null, "dot", false, new DateTime(2024, 1, 6), 150, Color.Red);
                Assert.Equal(DrawType.Dot, dot.DrawType);
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = Market(chart);
                    var p = image.GetPixel((int)market.Projection.CoordForValue(5), Geometry.GetYByPrice(market.MainPanel, 150));
                    Assert.True(p.R > 200 && p.R - p.G > 80 && p.R - p.B > 80);
                }
            }
        }
        [Fact]
        public void AnArcATrendChannelAndAPitchforkArePaintedThroughTheirPoints()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                Func<int, DateTime> day = index => new DateTime(2024, 1, 1).AddDays(index);
                // The arc from the bar of index 2 at 150 to that of 12, over its middle at index 7, 156.
                chart.AddDrawingArc(0, null, "arc", false, day(2), 150, day(12), 150, Color.Red, DashStyle.Solid, 1, day(7), 156);
                // A flat channel at 150 over the bars 2 to 12: its parallel runs through their lowest low, 102.
                chart.AddDrawingTrendChannel(0, null, "channel", false, day(2), 150, day(12), 150);
                // The median from index 2 at 160 through the base's middle (index 6, 150), with its parallels.
                chart.AddDrawingAndrewsPitchfork(0, null, "fork", false, day(2), 160, day(6), 155, day(6), 145, Color.Red, DashStyle.Solid, 1);
                Assert.Equal("Arc TrendChannel AndrewPitchfork", string.Join(" ", chart.GetDrawObjects().Select(d => d.DrawType)));
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = Market(chart);
                    Func<int, double, Func<Color, bool>, bool> at = (index, price, colour) =>
                        Enumerable.Range(-2, 5).Any(dy => colour(image.GetPixel((int)market.Projection.CoordForValue(index), Geometry.GetYByPrice(market.MainPanel, price) + dy)));
                    Func<Color, bool> red = p => p.R > 200 && p.R - p.G > 80 && p.R - p.B > 80;
                    Assert.True(at(7, 156, red));
                    Assert.True(at(7, 102, p => p.B > 200 && p.B - p.R > 80 && p.B - p.G > 80));
                    Assert.True(at(10, 140, red) && at(10, 145, red) && at(10, 135, red));
                }
            }
        }

        private class Level : IRegionBorder
        {
            private readonly double _price;
            public Level(double price) { _price = price; }
            public int Count => 2;
            public double GetY(int index) => _price;
            public DateTime GetDT(int index) => new DateTime(2024, 1, index == 0 ? 3 : 12);
        }

        [Fact]
        public void ARegionFillsTheAreaBetweenItsTwoBorders()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                chart.AddDrawingRegion(0, null, "region", new Level(150), new Level(140), Color.Empty, Color.Red);
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = Market(chart);
                    Func<double, bool> red = price => image.GetPixel((int)market.Projection.CoordForValue(7), Geometry.GetYByPrice(market.MainPanel, price)) is Color p && p.R > 200 && p.R - p.G > 80;
                    Assert.True(red(145));
                    Assert.False(red(155));
                }
            }
        }
    }
}
