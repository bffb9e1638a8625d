using System;
using System.Drawing;
using ValbeZa.API;
using ValbeZa.OrderStream.BarBuilder;

namespace ValbeZa.OrderStream.Indicators
{
    /// <summary>
    /// The chart geometry the statistics indicators paint by, read from the indicator's chart:
    /// the visible bars, pixel positions of bars and values, bar widths and the panel's bounds.
    /// It serves as the chart's panel and chart style too.
    /// </summary>
    public class OrderStreamChartControl
    {
        private readonly IndicatorBase _indicator;

        public OrderStreamChartControl(IndicatorBase indicator)
        {
            _indicator = indicator;
        }

        private Chart Chart => _indicator.Chart;

        public DateTime FirstVisibleBarTime => Chart.FirstBarTimeVisible;
        public DateTime LastVisibleBarTime => Chart.LastBarTimeVisible;

        public OrderStreamChartControl ChartPanel => this;
        public OrderStreamChartControl ChartStyle => this;

        public int BarWidth => Chart.BarWidth;

        /// <summary>
        /// The width one bar takes on the chart, its space to the next bar included.
        /// </summary>
        public float BarPaintWidth => Chart.BarWidth + Chart.BarSpace;

        public Rectangle PanelBounds => Rectangle.FromLTRB(Chart.CanvasLeft, Chart.CanvasTop, Chart.CanvasRight, Chart.CanvasBottom);

        public double GetYByValue(double value) => Chart.GetYByValue(_indicator, value);

        public int GetXByBarTime(DateTime time) => Chart.GetXByBarIdx(_indicator.Bars, _indicator.Bars.GetBarIndex(time));

        /// <summary>
        /// The price a bar is drawn at: its close.
        /// </summary>
        public double GetPrice(OrderStreamBar bar) => bar.Close;
    }
}
