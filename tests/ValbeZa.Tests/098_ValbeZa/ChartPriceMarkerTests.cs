using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRASALIA;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartPriceMarkerTests : ChartTestBase
    {
        /// <summary>
        /// A chart template that shows the price line puts the last close on the price axis.
        /// </summary>
        [Fact]
        public void TemplatesPriceLineMarksTheLastClose()
        {
            var chart = OpenChart();
            chart.ApplyTemplate(new ValbeZa.ChartManager.ChartTemplateItem { ShowPriceLine = true, ShowQuickTrader = false });
            chart.Draw2Image(false, false).Dispose();
            Assert.Equal(158, Market(chart).MainPanel.Objects.OfType<ChartPriceMarker>().Single().Price);
        }

        /// <summary>
        /// A horizontal line's price marker on the axis, dragged with the mouse while the chart's tool bar is on,
        /// takes the line to the price it is dropped at.
        /// </summary>
        [Fact]
        public void HorizontalLinesMarkerDraggedOnTheAxisMovesTheLine()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                chart.AddDrawingHorizontalLine(0, null, "level", false, 150, Color.Red, DashStyle.Solid, 1);
                chart.Draw2Image(false, false).Dispose();
                var market = Market(chart);
                var panel = market.MainPanel;
                int x = panel.GetAxisRect().Left + 5, y = Geometry.GetYByPrice(panel, 150);
                Assert.True(market.IsToolBarOnChart);
                Mouse(market, "OnMouseMove", MouseButtons.None, x, y);
                Mouse(market, "OnMouseDown", MouseButtons.Left, x, y);
                Mouse(market, "OnMouseMove", MouseButtons.Left, x, y + 40);
                Mouse(market, "OnMouseUp", MouseButtons.Left, x, y + 40);
                Assert.Equal(Geometry.GetPriceByY(panel, y + 40), panel.Objects.OfType<ChartHorizontalLine>().Single().Y, 6);
            }
        }

        private static void Mouse(MarketChart market, string handler, MouseButtons button, int x, int y)
        {
            typeof(MarketChart).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(market, new object[] { new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, x, y, 0) });
        }
    }
}
