using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.OrderStream.Control;

namespace ValbeZa.OrderStream.Indicators
{
    /// <summary>
    /// What the statistics indicators plot and paint with: one output per allowed level (named by
    /// the level) and the HiddenSeries output, the plot colours and styles, the chart geometry and
    /// the statistics colours.
    /// </summary>
    public abstract partial class OrderStreamStatisticsIndicatorBase
    {
        /// <summary>
        /// Colours the statistics are painted in.
        /// </summary>
        protected static class S
        {
            public static readonly Color BuyStatisticsColor = Color.FromArgb(143, 181, 127);
            public static readonly Color SellStatisticsColor = Color.FromArgb(207, 92, 67);
            public static readonly Color BarColor = Color.Gray;
        }

        private OrderStreamChartControl _chartControl;

        [Description("Show a price line")]
        [InputParameter()]
        public bool PriceLine { get; set; }

        [Description("Mark only the bars whose delta is above zero")]
        [InputParameter()]
        public bool PriceOnly { get; set; }

        [Description("Draw in the price panel")]
        [InputParameter()]
        public bool DrawInChart { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public new Color[] PlotColors { get; protected set; } = new Color[0];

        [Browsable(false)]
        [XmlIgnore]
        public DashStyle[] PlotStyles { get; protected set; } = new DashStyle[0];

        protected IEnumerable<(Color Color, DashStyle Style)> Plots => OutputDescriptors.Select(x => (x.PlotColor, x.PenStyle));

        [Browsable(false)]
        [XmlIgnore]
        public OrderStreamChartControl ChartControl => Chart == null ? null : _chartControl ?? (_chartControl = new OrderStreamChartControl(this));

        protected OrderStreamChartControl ChartStyle => ChartControl;

        /// <summary>
        /// Adds the outputs once: one per allowed level, then HiddenSeries.
        /// </summary>
        protected void InitStatisticsOutputs()
        {
            if (OutputDescriptors.Count > 0)
                return;

            foreach (var level in AllowedLevels)
                AddOutput(new OutputDescriptor(IsTransparentOutput ? Color.Transparent : Color.Gray, level.ToString()));
            AddOutput(new OutputDescriptor(Color.Transparent, "HiddenSeries"));
        }

        /// <summary>
        /// Writes a value to the output at index, barsAgo bars back; an index that names no output
        /// writes nothing.
        /// </summary>
        protected void SetValue(int index, double value, int barsAgo)
        {
            if (index >= 0 && index < Outputs.Count)
                Outputs[index].Set(barsAgo, value);
        }

        /// <summary>
        /// An output is hidden when the indicator has no output of that name.
        /// </summary>
        protected bool IsOutputHidden(string name)
        {
            return OutputDescriptors.All(x => x.Name != name);
        }

        /// <summary>
        /// The colour at the given strength (0..1) as its opacity.
        /// </summary>
        protected static Color MixColor(Color color, double strength)
        {
            return Color.FromArgb((int)(255 * Math.Min(1, Math.Max(0, strength))), color);
        }

        /// <summary>
        /// Writes the levels' names, one line each from the top of the field, in the text font and
        /// colour.
        /// </summary>
        protected void DrawText(Graphics g, Rectangle field, IEnumerable<StatisticLevelParams> levels, OrderStreamChartControl style)
        {
            var cells = this as OrderStreamCellStats;
            var font = cells?.TextFont ?? SystemFonts.DefaultFont;
            using (var brush = new SolidBrush(cells != null && cells.TextColor != Color.Empty ? cells.TextColor : Color.White))
            {
                var y = (float)field.Top;
                foreach (var level in levels)
                {
                    if (y + font.Height > field.Bottom)
                        break;
                    g.DrawString(level.Name, font, brush, new RectangleF(field.Left, y, field.Width, font.Height));
                    y += font.Height;
                }
            }
        }
    }
}
