using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    /// <summary>
    /// What the chart tells indicators and strategies through IChart: the bars it paints (a date range sets them), and where a
    /// bar or a price stands on it; a mouse press on its panels reaches ChartPanelMouseDown.
    /// </summary>
    public class ChartCoordinateTests : ChartTestBase
    {
        [Fact]
        public void ChartTellsItsPaintedBarsAndWhereBarsAndPricesStand()
        {
            var chart = OpenChart();
            ((ValbeZa.ChartManager.CtlChart)chart).Draw2Image(false, true);

            Assert.Equal(29, chart.LastBarPainted);
            Assert.Equal(new DateTime(2024, 1, 30), chart.LastBarTimePainted);
            Assert.Equal(new DateTime(2024, 1, 1), chart.FirstBarTimePainted);
            Assert.True(chart.GetXByBarIndex(29) > chart.GetXByBarIndex(28));
            Assert.Equal(chart.GetXByBarIndex(29), chart.GetXByBarDt(new DateTime(2024, 1, 30)));
            Assert.True(chart.GetXByBarIndex(29) < chart.CanvasRight);
            // The highest close stands higher up than the lowest, both inside the price panel.
            int high = chart.GetYByValue(158), low = chart.GetYByValue(100);
            Assert.True(high < low);
            Assert.InRange(high, chart.CanvasTop, chart.CanvasBottom);
            Assert.InRange(low, chart.CanvasTop, chart.CanvasBottom);

            // A date range puts its bars on the chart.
            chart.SetDateRange(new DateTime(2024, 1, 5), new DateTime(2024, 1, 14));
            Assert.Equal(4, chart.FirstBarPainted);
            Assert.Equal(13, chart.LastBarPainted);

            MouseEventArgs pressed = null;
            chart.ChartPanelMouseDown += (s, e) => pressed = e;
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Market(chart), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 40, 50, 0) });
            Assert.Equal(40, pressed?.X);
        }
    }
}
