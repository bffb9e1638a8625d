using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRASALIA;
using DRASALIA.Tags;
using Xunit;

namespace ValbeZa.Tests.DRASALIA
{
    /// <summary>
    /// The chart's drawings under the mouse: hit tests, the magnet, and moving a drawing or one of its points.
    /// </summary>
    public class DrawingMouseTests
    {
        class MouseChart : MarketChart
        {
            public void Press(int x, int y) => OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            public void Drag(int x, int y) => OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0));
            public void Release(int x, int y) => OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            public void Click(int x, int y) { Press(x, y); Release(x, y); }
        }

        static MouseChart Chart(out ChartPanel panel)
        {
            var chart = new MouseChart { Size = new Size(400, 300) };
            chart.ChartProperties = new MarketChartTests.ChartView { ShowCols = 40 };
            var data = new DataChart { Period = 60 };
            for (int i = 0; i < 100; i++)
                data.Add(new CandleBar(new DateTime(2024, 1, 2, 9, 0, 0).AddMinutes(i), 100 + i, 101 + i, 99 + i, 100.5 + i));
            chart.MasterDataChart = data;
            panel = chart.AddPanel(1);
            panel.Objects.Add(data);
            chart.Draw2Image(false).Dispose();
            return chart;
        }

        static Point At(ChartPanel panel, DateTime x, double y) => new Point(Geometry.GetXByDate(panel.master, x), Geometry.GetYByPrice(panel, y));

        /// <summary>
        /// A click on a trend line selects it; a drag along its line moves the whole line by the mouse's offset, a
        /// drag from the selected line's end moves that end alone; a click off the line leaves it.
        /// </summary>
        [Fact]
        public void TrendLineIsSelectedAndMovedWithTheMouse()
        {
            using (var chart = Chart(out ChartPanel panel))
            {
                DataChart bars = chart.MasterDataChart;
                var line = new ChartTrendLine(bars.GetDate(70), 170, bars.GetDate(90), 185);
                panel.Objects.Add(line);
                Point a = At(panel, line.X1, line.Y1), b = At(panel, line.X2, line.Y2), middle = new Point((a.X + b.X) / 2, (a.Y + b.Y) / 2);

                chart.Click(middle.X, middle.Y + 40);
                Assert.Null(chart.SelectedObject);
                chart.Click(middle.X, middle.Y);
                Assert.Same(line, chart.SelectedObject);

                chart.Press(middle.X, middle.Y);
                chart.Drag(middle.X - 30, middle.Y + 20);
                chart.Release(middle.X - 30, middle.Y + 20);
                Assert.Equal(new Point(a.X - 30, a.Y + 20), At(panel, line.X1, line.Y1));
                Assert.Equal(new Point(b.X - 30, b.Y + 20), At(panel, line.X2, line.Y2));
                Assert.Null(chart.MouseCaptureObject);

                Point end = At(panel, line.X2, line.Y2);
                chart.Press(end.X + 2, end.Y);
                chart.Drag(end.X + 40, end.Y - 50);
                chart.Release(end.X + 40, end.Y - 50);
                Assert.Equal(new Point(a.X - 30, a.Y + 20), At(panel, line.X1, line.Y1));
                Assert.Equal(Geometry.GetDateByX(chart, end.X + 40), line.X2);
                Assert.Equal(Geometry.GetPriceByY(panel, end.Y - 50), line.Y2, 6);
            }
        }

        /// <summary>
        /// A locked drawing is selected but not moved; a horizontal line (a one-point drawing) is dragged to the
        /// mouse's price.
        /// </summary>
        [Fact]
        public void LockedDrawingStaysAndHorizontalLineFollowsTheMouse()
        {
            using (var chart = Chart(out ChartPanel panel))
            {
                var locked = new ChartTrendLine(chart.MasterDataChart.GetDate(70), 170, chart.MasterDataChart.GetDate(90), 170) { IsLocked = true };
                var level = new ChartHorizontalLine(180);
                panel.Objects.Add(locked);
                panel.Objects.Add(level);
                Point p = At(panel, chart.MasterDataChart.GetDate(80), 170);
                chart.Press(p.X, p.Y);
                chart.Drag(p.X, p.Y - 30);
                chart.Release(p.X, p.Y - 30);
                Assert.Equal(170, locked.Y1);
                Assert.Equal(170, locked.Y2);

                int y = Geometry.GetYByPrice(panel, 180);
                chart.Press(p.X, y);
                chart.Drag(p.X, y + 25);
                chart.Release(p.X, y + 25);
                Assert.Equal(Geometry.GetPriceByY(panel, y + 25), level.Y, 6);
            }
        }

        /// <summary>
        /// With the magnet on the highs and lows, a trend line drawn with the mouse starts at the high or low of the
        /// bar under the press, whichever is nearer, and ends on the bar under the release.
        /// </summary>
        [Fact]
        public void MagnetPutsTheDrawnPointsOnTheBarsHighOrLow()
        {
            using (var chart = Chart(out ChartPanel panel))
            {
                var line = new ChartTrendLine(true);
                line.AddTag(new TagDrawingProperties(Pens.Blue, null, MagnetizeType.ToHL));
                panel.Objects.Add(line);
                DataChart bars = chart.MasterDataChart;
                Point near75High = At(panel, bars.GetDate(75), 175.6), near85Low = At(panel, bars.GetDate(85), 184.3);
                chart.Press(near75High.X, near75High.Y);
                chart.Drag(near85Low.X, near85Low.Y);
                chart.Release(near85Low.X, near85Low.Y);
                Assert.Equal(bars.GetDate(75), line.X1);
                Assert.Equal(176, line.Y1);
                Assert.Equal(bars.GetDate(85), line.X2);
                Assert.Equal(184, line.Y2);
            }
        }

        /// <summary>
        /// A filled triangle is hit inside and on its sides, and not outside; dragged from inside, all three of
        /// its points move.
        /// </summary>
        [Fact]
        public void FilledTriangleIsHitInsideOnlyAndMovesWhole()
        {
            using (var chart = Chart(out ChartPanel panel))
            {
                DataChart bars = chart.MasterDataChart;
                var triangle = new ChartTriangle(bars.GetDate(70), 165, bars.GetDate(90), 165, bars.GetDate(80), 185);
                triangle.AddTag(new TagDrawingProperties(Pens.Red, Brushes.Pink));
                panel.Objects.Add(triangle);
                Point inside = At(panel, bars.GetDate(80), 170), outside = At(panel, bars.GetDate(72), 182);
                Assert.True(triangle.MouseTest(panel, panel, inside.X, inside.Y, MouseOperation.Move));
                Assert.False(triangle.MouseTest(panel, panel, outside.X, outside.Y, MouseOperation.Move));

                Point third = At(panel, triangle.X3, triangle.Y3);
                chart.Press(inside.X, inside.Y);
                chart.Drag(inside.X + 20, inside.Y - 10);
                chart.Release(inside.X + 20, inside.Y - 10);
                Assert.Equal(new Point(third.X + 20, third.Y - 10), At(panel, triangle.X3, triangle.Y3));
                Assert.Equal(Geometry.GetYByPrice(panel, 165) - 10, Geometry.GetYByPrice(panel, triangle.Y1));
            }
        }

        /// <summary>
        /// A segment is clipped to the part inside a rectangle; one that passes by gives the empty line. Two
        /// crossing segments have a common point, two parallel ones none.
        /// </summary>
        [Fact]
        public void LineIsClippedToARectangleAndCrossingsFound()
        {
            var line = new DrawingLine(0, 0, 100, 50);
            DrawingLine clipped = line.ClipLine(new Rectangle(20, 0, 40, 100));
            Assert.Equal(new Point(20, 10), clipped.P1);
            Assert.Equal(new Point(60, 30), clipped.P2);
            Assert.True(line.ClipLine(new Rectangle(0, 60, 100, 40)).IsEmpty);

            Assert.True(line.HasCommonPoints(new DrawingLine(0, 50, 100, 0)));
            Assert.False(line.HasCommonPoints(new DrawingLine(0, 10, 100, 60)));
            Assert.True(line.IsOnSameLine(new DrawingLine(200, 100, 300, 150)));
        }

        /// <summary>
        /// Picking a level count in the quick trader's combo box sets its price levels (the editor passes its
        /// selection on).
        /// </summary>
        [Fact]
        public void QuickTradersLevelsComboSetsItsPriceLevels()
        {
            var core = new Moq.Mock<ValbeZa.Plugins.ICore>();
            var options = new Moq.Mock<ValbeZa.Plugins.IValbeZaOptions>();
            options.Setup(o => o.ProgramFilesPath).Returns(AppDomain.CurrentDomain.BaseDirectory);
            core.Setup(c => c.Options).Returns(options.Object);
            var previous = ValbeZa.Plugins.CoreInstanse.Current;
            ValbeZa.Plugins.CoreInstanse.SetCore(core.Object);
            try
            {
                using (var chart = Chart(out ChartPanel panel))
                {
                    var trader = new ChartQuickTrader();
                    panel.Objects.Add(trader);
                    trader.OnSelect(true, panel);
                    var levels = chart.Controls.OfType<ChartEditorComboBox>().Single();
                    levels.SelectedIndex = 2;
                    Assert.Equal(10, trader.PriceLevels);
                    Assert.False(trader.AutoScalePriceLevels);
                }
            }
            finally
            {
                ValbeZa.Plugins.CoreInstanse.SetCore(previous);
            }
        }
    }
}
