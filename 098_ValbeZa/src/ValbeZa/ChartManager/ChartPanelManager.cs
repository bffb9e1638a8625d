using System;
using System.Collections.Generic;
using System.Drawing;
using DRASALIA;
using DRASALIA.Tags;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// A panel of a chart as an indicator's or strategy's chart sees it (IChart.CreateBarsBackColorManager): the bar
    /// colours it sets, by bar time, and the price and time at a point of the panel. The colours go to the candle of that
    /// time, whose drawing properties the chart paints it in: the body (ForeColor), the outline (Pen) and the background
    /// behind it (BackColor).
    /// </summary>
    internal sealed class ChartPanelManager : IChartPanelManager
    {
        private readonly CtlChart _chart;
        private readonly MarketChart _marketChart;
        private readonly int _panel;
        private readonly Dictionary<DateTime, Color> _backColors = new Dictionary<DateTime, Color>();
        private readonly Dictionary<DateTime, Color> _allBackColors = new Dictionary<DateTime, Color>();
        private readonly Dictionary<DateTime, Color> _outlineColors = new Dictionary<DateTime, Color>();
        private readonly Dictionary<DateTime, Color> _barColors = new Dictionary<DateTime, Color>();

        public ChartPanelManager(CtlChart chart, MarketChart marketChart, int panel)
        {
            _chart = chart;
            _marketChart = marketChart;
            _panel = panel;
        }

        public IChart Chart { get { return _chart; } }

        private static Color Get(Dictionary<DateTime, Color> colors, DateTime dateTime)
        {
            Color color;
            return colors.TryGetValue(dateTime, out color) ? color : Color.Empty;
        }

        /// <summary>
        /// The drawing properties of the candle of the time; a time of no candle keeps its colours only here.
        /// </summary>
        private TagDrawingProperties Candle(DateTime dateTime)
        {
            return _marketChart.MasterDataChart?.Get(dateTime)?.GetTag<TagDrawingProperties>(true) ?? new TagDrawingProperties();
        }

        public void SetBarBackColor(Color color, DateTime dateTime, bool bAll)
        {
            (bAll ? _allBackColors : _backColors)[dateTime] = color;
            Candle(dateTime).BackColor = color.IsEmpty ? null : new SolidBrush(color);
        }

        public Color GetBarBackColor(DateTime dateTime, bool bAll)
        {
            return Get(bAll ? _allBackColors : _backColors, dateTime);
        }

        public void SetBarOutlineColor(Color color, DateTime dt)
        {
            _outlineColors[dt] = color;
            Candle(dt).Pen = color.IsEmpty ? null : new Pen(color);
        }

        public Color GetBarOutlineColor(DateTime dt)
        {
            return Get(_outlineColors, dt);
        }

        public Color GetBarColor(DateTime dt)
        {
            return Get(_barColors, dt);
        }

        public void SetBarColor(Color color, DateTime dt)
        {
            _barColors[dt] = color;
            Candle(dt).ForeColor = color.IsEmpty ? null : new SolidBrush(color);
        }

        public double GetPriceByY(int y)
        {
            return _panel < _marketChart.Panels.Count ? Geometry.GetPriceByY(_marketChart.Panels[_panel], y) : double.NaN;
        }

        public DateTime GetDateTimeByX(int x)
        {
            return Geometry.GetDateByX(_marketChart, x);
        }

        public void Dispose()
        {
        }
    }
}
