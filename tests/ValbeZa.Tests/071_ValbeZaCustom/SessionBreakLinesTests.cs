using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Moq;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaCustom
{
    public class SessionBreakLinesTests
    {
        /// <summary>
        /// Turning "Show Time marker" off in the indicator's property grid leaves only the break lines:
        /// no time label is painted beside them.
        /// </summary>
        [Fact]
        public void TimeMarkerTurnedOffInTheGridPaintsNoLabels()
        {
            var lines = LinesOnSixHourBars(new DateTime(2026, 12, 1, 20, 0, 0));
            lines.Update();
            TypeDescriptor.GetProperties(lines)["ShowTimeMarker"].SetValue(lines, false);

            using (var bitmap = Paint(lines))
            {
                int lineColumns = 0, otherPainted = 0;
                for (int x = 0; x < bitmap.Width; x++)
                {
                    bool line = (x - 20) % 30 == 0 && bitmap.GetPixel(x, 59).A != 0;
                    lineColumns += line ? 1 : 0;
                    for (int y = 0; y < bitmap.Height && !line; y++)
                        otherPainted += bitmap.GetPixel(x, y).A != 0 ? 1 : 0;
                }
                Assert.True(lineColumns > 0);
                Assert.Equal(0, otherPainted);
            }
        }

        /// <summary>
        /// "Include Weekends" on (its default) draws the break into the Saturday session; turned off in the property
        /// grid, no weekend break is drawn and the break into Monday keeps its line.
        /// </summary>
        [Fact]
        public void IncludeWeekendsDecidesWhetherWeekendBreaksAreDrawn()
        {
            Assert.Contains(3, BreakLinesOfAWeekend(true));
            Assert.Equal(new[] { 11 }, BreakLinesOfAWeekend(false));
        }

        /// <summary>
        /// The bars whose break line is painted, on 6-hour bars from Friday 2026-12-04 08:00 to Monday 02:00.
        /// </summary>
        private static int[] BreakLinesOfAWeekend(bool includeWeekends)
        {
            var lines = LinesOnSixHourBars(new DateTime(2026, 12, 4, 8, 0, 0));
            lines.ShowTimeMarker = false;
            TypeDescriptor.GetProperties(lines)["IncludeWeekends"].SetValue(lines, includeWeekends);
            lines.Update();

            using (var bitmap = Paint(lines))
            {
                var lineBars = new System.Collections.Generic.List<int>();
                for (int x = 20; x < bitmap.Width; x += 30)
                    if (bitmap.GetPixel(x, 59).A != 0)
                        lineBars.Add((x - 20) / 30);
                return lineBars.ToArray();
            }
        }

        /// <summary>
        /// Red one-pixel break lines on twelve 6-hour bars from the given time, on a chart that puts bar i at x = 20 + 30 i.
        /// </summary>
        private static SessionBreakLines LinesOnSixHourBars(DateTime firstBar)
        {
            var store = new BarStore(null, TimeFrame.Minute1);
            for (int i = 0; i < 12; i++)
                store.Add(new Bar(firstBar.AddHours(i * 6), 100, 101, 99, 100, 10));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            var chart = new Mock<IChart>();
            chart.Setup(c => c.GetXByBarIndex(It.IsAny<int>())).Returns<int>(i => 20 + i * 30);
            var lines = new SessionBreakLines { LineColor = Color.Red, LineStyle = DashStyle.Solid, LineWidth = 1, MultiBars = multiBars };
            lines.SetChart(chart.Object, 0);
            return lines;
        }

        private static Bitmap Paint(SessionBreakLines lines)
        {
            var bitmap = new Bitmap(400, 60);
            using (var g = Graphics.FromImage(bitmap))
                lines.OnPaint(g, new Rectangle(0, 0, 400, 60), 99, 101);
            return bitmap;
        }
    }
}
