using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRASALIA;
using Xunit;

namespace ValbeZa.Tests.DRASALIA
{
    public class MarketChartTests
    {
        /// <summary>
        /// The view settings a chart window keeps for its chart.
        /// </summary>
        internal class ChartView : IMarketChartInstrumentPropertiesProvider
        {
            public double PointValue => 1;
            public int Digits => 2;
            public Color ChartFontColor => Color.Black;
            public double ShowCols { get; set; }
            public double ShiftCols { get; set; }
            public double StartCol { get; set; }
            public double MinShowCols => 3;
            public int TicksForVisibleColumns { get; set; }
            public DateTime EndDateInUtc { get; set; }
            public void ScrollChartToDate(DateTime date) { }
            public bool AntiAliasing { get; set; }
            public bool SelectionMode { get; set; }
            public bool ShowSessionBreak => false;
            public bool ShouldShowEmptySessions => false;
            public bool AutoscalePricePanel => true;
            public string Symbol { get; set; }
            public ValbeZa.Plugins.DatafeedHistoryPeriodicity IntervalType { get; set; }
            public int IntervalWidth { get; set; }
            public ChartDataSerie BaseDataSerie { get; } = new ChartDataSerie();
            public ChartDataSerie DefaultDataSerie => BaseDataSerie;
            public IChartDataSeriesProvider DataSeriesProvider => null;
            public double ReversalTick { get; set; }
            public double KagiBarTickStep { get; set; }
            public double KagiBarReferencePrice { get; set; }
            public int KagiBarReversalAmountType { get; set; }
            public double KagiBarReversalAmount { get; set; }
            public int LineBreakRange { get; set; }
            public event EventHandler InstrumentPropertiesSaving;
            public void FireChartSettingsChangedByUserEvent() { }
        }

        class MouseChart : MarketChart
        {
            public void Wheel(int delta) => OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 100, 100, delta));
            public void Press(int x) => OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, 100, 0));
            public void Drag(int x, int y = 100) => OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0));
            public void Press(int x, int y) => OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            public void Release(int x, int y) => OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            public void RightPress(int x, int y) => OnMouseDown(new MouseEventArgs(MouseButtons.Right, 1, x, y, 0));
        }

        static DataChart Bars(int count)
        {
            var data = new DataChart { Period = 60 };
            for (int i = 0; i < count; i++)
                data.Add(new CandleBar(new DateTime(2024, 1, 2, 9, 0, 0).AddMinutes(i), 100 + i, 101 + i, 99 + i, 100.5 + i));
            return data;
        }

        [Fact]
        public void WheelZoomsAndDragScrollsByWholeColumns()
        {
            using (var chart = new MouseChart { Size = new Size(400, 300) })
            {
                var view = new ChartView { ShowCols = 20 };
                chart.ChartProperties = view;
                chart.MasterDataChart = Bars(100);
                chart.AddPanel(1).Objects.Add(chart.MasterDataChart);

                chart.Wheel(120);
                Assert.Equal(16, view.ShowCols, 6);
                chart.Wheel(-120);
                Assert.Equal(20, view.ShowCols, 6);

                chart.UpdateLayout();
                double width = chart.Projection.ColWidth;
                chart.Press(200);
                chart.Drag(200 + (int)(3.5 * width));
                Assert.Equal(3, view.ShiftCols);
                chart.UpdateLayout();
                Assert.Equal(100 - 20 - 3, chart.Projection.StartViewCol);
            }
        }

        /// <summary>
        /// A chart window whose bars haven't come yet has no master data chart: a right click on it is taken.
        /// </summary>
        [Fact]
        public void RightClickOnAChartWithNoBars()
        {
            using (var chart = new MouseChart { Size = new Size(400, 300) })
            {
                chart.ChartProperties = new ChartView { ShowCols = 20 };
                chart.AddPanel(1);
                chart.RightPress(100, 100);
                Assert.Equal(0, chart.Projection.DownCol);
            }
        }

        [Fact]
        public void TrendLineDrawnWithTheMouseEndsWhereTheMouseWasReleased()
        {
            using (var chart = new MouseChart { Size = new Size(400, 300) })
            {
                chart.ChartProperties = new ChartView { ShowCols = 40 };
                chart.MasterDataChart = Bars(100);
                ChartPanel panel = chart.AddPanel(1);
                panel.Objects.Add(chart.MasterDataChart);
                chart.Draw2Image(false).Dispose();
                var line = new ChartTrendLine(true);
                panel.Objects.Add(line);

                chart.Press(100, 200);
                chart.Drag(250, 120);
                chart.Release(300, 80);

                Assert.False(line.IsDrawingMode);
                Assert.Equal(Geometry.GetDateByX(chart, 100), line.X1);
                Assert.Equal(Geometry.GetPriceByY(panel, 200), line.Y1, 6);
                Assert.Equal(Geometry.GetDateByX(chart, 300), line.X2);
                Assert.Equal(Geometry.GetPriceByY(panel, 80), line.Y2, 6);
                Assert.True(line.MouseTest(panel, panel, 200, 140, MouseOperation.Move));
                Assert.False(line.MouseTest(panel, panel, 200, 200, MouseOperation.Move));
            }
        }

        /// <summary>
        /// A rectangle paints its four sides at its corners' times and prices; a Fibonacci retracement paints a
        /// level line at each level's price between its points' times, and is hit there.
        /// </summary>
        [Fact]
        public void RectangleAndFibonacciRetracementPaintTheirLinesAtTheirAnchors()
        {
            using (var chart = new MarketChart { Size = new Size(400, 300) })
            {
                chart.ChartProperties = new ChartView { ShowCols = 40 };
                chart.MasterDataChart = Bars(100);
                ChartPanel panel = chart.AddPanel(1);
                panel.Objects.Add(chart.MasterDataChart);
                chart.Draw2Image(false).Dispose();
                DateTime t1 = chart.MasterDataChart.Get(76).Date, t2 = chart.MasterDataChart.Get(82).Date;
                var rectangle = new ChartRectangle(t1, 162, t2, 170);
                rectangle.AddTag(new global::DRASALIA.Tags.TagDrawingProperties(new Pen(Color.Red, 1)));
                var retracement = new ChartFibonacciRetracements(chart.MasterDataChart.Get(88).Date, 160, chart.MasterDataChart.Get(96).Date, 176) { ShowText = false };
                retracement.AddTag(new global::DRASALIA.Tags.TagDrawingProperties(new Pen(Color.Lime, 1)));
                panel.Objects.Add(rectangle);
                panel.Objects.Add(retracement);
                using (var image = (Bitmap)chart.Draw2Image(false))
                {
                    int x1 = Geometry.GetXByDate(chart, t1), x2 = Geometry.GetXByDate(chart, t2);
                    int top = Geometry.GetYByPrice(panel, 170), bottom = Geometry.GetYByPrice(panel, 162), middle = (x1 + x2) / 2;
                    Assert.True(IsColor(image.GetPixel(middle, top), Color.Red) && IsColor(image.GetPixel(middle, bottom), Color.Red));
                    Assert.True(IsColor(image.GetPixel(x1, (top + bottom) / 2), Color.Red) && IsColor(image.GetPixel(x2, (top + bottom) / 2), Color.Red));
                    Assert.False(IsColor(image.GetPixel(middle, (top + bottom) / 2), Color.Red));

                    int fx = (Geometry.GetXByDate(chart, retracement.X1) + Geometry.GetXByDate(chart, retracement.X2)) / 2;
                    foreach (double level in new[] { 0, 0.382, 0.5, 1 })
                    {
                        int row = Geometry.GetYByPrice(panel, 176 + (160 - 176) * level);
                        Assert.True(IsColor(image.GetPixel(fx, row), Color.Lime), "level " + level);
                        Assert.True(retracement.MouseTest(panel, panel, fx, row, MouseOperation.Move));
                    }
                    Assert.False(retracement.MouseTest(panel, panel, fx, Geometry.GetYByPrice(panel, 176 + (160 - 176) * 0.3), MouseOperation.Move));
                }
            }
        }

        /// <summary>
        /// Fibonacci arcs are painted with the pen the user gave the drawing, not the default blue.
        /// </summary>
        [Fact]
        public void FibonacciArcsPaintWithTheirOwnPen()
        {
            using (var chart = new MarketChart { Size = new Size(400, 300) })
            {
                chart.ChartProperties = new ChartView { ShowCols = 40 };
                chart.MasterDataChart = Bars(100);
                ChartPanel panel = chart.AddPanel(1);
                panel.Objects.Add(chart.MasterDataChart);
                chart.Draw2Image(false).Dispose();
                var arcs = new ChartFibonacciArcs(chart.MasterDataChart.Get(70).Date, 150, chart.MasterDataChart.Get(90).Date, 180);
                arcs.Pen = new Pen(Color.Red, 2);
                panel.Objects.Add(arcs);
                using (var image = (Bitmap)chart.Draw2Image(false))
                {
                    int x = (Geometry.GetXByDate(chart, arcs.X1) + Geometry.GetXByDate(chart, arcs.X2)) / 2;
                    int y = (Geometry.GetYByPrice(panel, 150) + Geometry.GetYByPrice(panel, 180)) / 2;
                    Assert.True(IsColor(image.GetPixel(x, y), Color.Red), image.GetPixel(x, y).ToString());
                }
            }
        }

        static bool IsColor(Color c, Color expected) => Math.Abs(c.R - expected.R) < 40 && Math.Abs(c.G - expected.G) < 40 && Math.Abs(c.B - expected.B) < 40;

        [Fact]
        public void QuadrantLinesStandAtTheHighTheLowAndTheQuartersRaffLinesAsFarAsTheFurthestBar()
        {
            var data = Bars(20);
            DateTime from = new DateTime(2024, 1, 2, 9, 0, 0), to = from.AddMinutes(9);
            var quadrant = new ChartQuadrantLines(false) { X1 = from, X2 = to };
            Assert.Equal(new[] { 110, 107.25, 104.5, 101.75, 99 }, quadrant.GetLines(data).Select(l => l[0]));
            // The closes rise by one a bar: the regression runs through them; the lows lie 1.5 below it.
            var raff = new ChartRaffRegression(false) { X1 = from, X2 = to };
            Assert.Equal(new[] { 100.5, 109.5, 102, 111, 99, 108 }, raff.GetLines(data).SelectMany(l => l).Select(v => Math.Round(v, 6)));
        }

        [Fact]
        public void IndicatorSeriesInItsOwnPanelIsDrawnAsALineInItsPen()
        {
            using (var chart = new MarketChart { Size = new Size(400, 400) })
            {
                chart.ChartProperties = new ChartView { ShowCols = 20 };
                chart.MasterDataChart = Bars(20);
                chart.AddPanel(0.6).Objects.Add(chart.MasterDataChart);
                // An oscillator between 0 and 100, flat at 30 for the first half and at 70 after.
                var oscillator = new DataChart { Period = 60 };
                for (int i = 0; i < 20; i++)
                    oscillator.Add(new TickBar(chart.MasterDataChart.GetDate(i), i < 10 ? 30 : 70));
                oscillator.AddTag(new global::DRASALIA.Tags.TagDrawingProperties(new Pen(Color.Blue, 3)));
                ChartPanel own = chart.AddPanel(0.4);
                own.Objects.Add(oscillator);

                using (Bitmap image = chart.Draw2Image(false))
                {
                    Assert.True(own.AbsoluteTop >= chart.MainPanel.AbsoluteTop + chart.MainPanel.AbsoluteHeight);
                    int x = (int)((chart.Projection.CoordForValue(3) + chart.Projection.CoordForValue(4)) / 2);
                    Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(x, Geometry.GetYByPrice(own, 30)).ToArgb());
                    x = (int)((chart.Projection.CoordForValue(14) + chart.Projection.CoordForValue(15)) / 2);
                    Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(x, Geometry.GetYByPrice(own, 70)).ToArgb());
                    Assert.NotEqual(Color.Blue.ToArgb(), image.GetPixel(x, Geometry.GetYByPrice(own, 30)).ToArgb());
                }
            }
        }

        [Fact]
        public void VolumeTicksJoinARisingLevelToThePreviousOneAndPaintTheFirstFallingOne()
        {
            var look = new global::DRASALIA.Tags.TagTickAppearanceVolume { Line = Pens.Red };
            look.Up_Up.Add("a", new global::DRASALIA.Tags.Level(20, 50));
            look.Up_Down.Add("a", new global::DRASALIA.Tags.Level(20, 150));
            look.Up_Down.Add("b", new global::DRASALIA.Tags.Level(100, 150));
            look.Down_Down.Add("c", new global::DRASALIA.Tags.Level(150, 40));
            using (var image = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                // A rising tick at a new level: its top is joined to the previous level's top.
                look.Level = "b";
                look.Paint(g, true, false, 4, 0, 100, 37, 190);
                // The first falling tick, while no falling level has been drawn yet.
                look.Level = "c";
                look.Paint(g, false, false, 4, 0, 150, 147, 190);

                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(60, 45).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(150, 100).ToArgb());
            }
        }

        [Fact]
        public void ChartBuiltFromBarsPaintsThemInTheirColours()
        {
            using (var chart = new MarketChart { Size = new Size(400, 300) })
            {
                var data = new DataChart();
                var start = new DateTime(2024, 1, 2, 9, 0, 0);
                // Ten rising candles, then ten falling ones.
                for (int i = 0; i < 20; i++)
                {
                    double open = i < 10 ? 100 + i : 110 - (i - 10);
                    double close = i < 10 ? open + 1 : open - 1;
                    data.Add(new CandleBar(start.AddMinutes(i), open, Math.Max(open, close) + 0.5, Math.Min(open, close) - 0.5, close));
                }
                data.Period = 60;
                chart.MasterDataChart = data;
                chart.AddPanel(1).Objects.Add(data);
                chart.ChartProperties = new ChartView { ShowCols = 20 };

                using (Bitmap image = chart.Draw2Image(false))
                {
                    ChartPanel panel = chart.MainPanel;
                    Color rising = ValbeZa.Helper.DefaultColors.Green, falling = ValbeZa.Helper.DefaultColors.Red;
                    for (int i = 0; i < 20; i++)
                    {
                        var bar = (CandleBar)data.Get(i);
                        int x = (int)chart.Projection.CoordForValue(i);
                        int y = Geometry.GetYByPrice(panel, (bar.Open + bar.Close) / 2);
                        Assert.Equal((i < 10 ? rising : falling).ToArgb(), image.GetPixel(x, y).ToArgb());
                    }
                    // Between the candles the background shows.
                    int gap = (int)((chart.Projection.CoordForValue(4) + chart.Projection.CoordForValue(5)) / 2);
                    Assert.Equal(Color.White.ToArgb(), image.GetPixel(gap, Geometry.GetYByPrice(panel, 104.5)).ToArgb());
                }
            }
        }
    }
}
