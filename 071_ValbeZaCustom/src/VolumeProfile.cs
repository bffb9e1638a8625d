using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Custom;
using ValbeZa.Helper;

/// <summary>
/// The VolumeProfile indicator shows the real-time volume profile in the form of a vertical histogram on the chart.
/// Each bar inside the histogram represents the cumulative traded volume for a specific price level.
/// The bar at which the calculations have started are marked with a “#” symbol.
/// The histogram bars have different coloring: executions at or above the ask are interpreted as buys and are colored in green.
/// Trades at or below the bid are interpreted as sells and are colored in red. Neutral executions are colored in grey.
/// The indicator only works with a real-time data feed.
/// After you make changes in the properties window, the indicator will be restarted and
/// all calculated values up to this point will be lost.
/// </summary>
namespace ValbeZa.Custom
{
    /// <summary>
    /// The Description attribute repeats the summary text word for word, so keep both in step when
    /// the behaviour changes.
    /// </summary>
    [Description("The VolumeProfile indicator shows the real-time volume profile in the form of a vertical histogram on the chart. Each bar inside the histogram represents the cumulative traded volume for a specific price level. The bar at which the calculations have started are marked with a “#” symbol. The histogram bars have different coloring: executions at or above the ask are interpreted as buys and are colored in green. Trades at or below the bid are interpreted as sells and are colored in red. Neutral executions are colored in grey. The indicator only works with a real-time data feed. After you make changes in the properties window, the indicator will be restarted and all calculated values up to this point will be lost.")]
    public class VolumeProfile : Indicator
    {
        #region Variables
        private Color upColor;
        private Color neutralColor;
        private Color downColor;
        private int areaOpacity;
        #region grippeGermany
        /// <summary>
        /// One accumulator per price level, holding the buy and sell volume traded at Prize.
        /// </summary>
        internal class Tick
        {
            public double Prize; 
            public double BuyValue; 
            public double SellValue;
        }
        #endregion
        private Pen linePen;
        private bool drawLines;
        private bool started;
        private SolidBrush brushUp;
        private SolidBrush brushDown;
        private SolidBrush brushNeutral;
        private int barSpacing;
        private Color barLineColor;
        private double highVol;
        private double highSum;
		/// <summary>
		/// Keyed by price, so enumeration always runs from the lowest to the highest level. Keys
		/// are doubles, so two trades share a level only when their prices compare exactly equal.
		/// Being readonly, the map is emptied in place on restart rather than replaced.
		/// </summary>
		private readonly SortedDictionary<double, Tick> grippe = new SortedDictionary<double, Tick>();
        /// <summary>
        /// Time of the bar in which the first trade was counted, marked with "#".
        /// </summary>
        private System.DateTime startTime;
        /// <summary>
        /// The longest volume bar takes this share of the chart's width, drawn from its right edge.
        /// </summary>
        private const double WidthShare = 0.25;

        public VolumeProfile()
        {
            upColor = Color.Green;
            neutralColor = Color.Gray;
            downColor = Color.Red;
            barLineColor = Color.DimGray;
            barSpacing = 1;
            drawLines = true;
            areaOpacity = 128;
        }
        #endregion
        #region Description
        /// <summary>
        /// Is executed one time while on the strategy initial start.
        /// </summary>
        protected override void OnInit()
        {
            IsOverlay = true;
        }

        /// <summary>
        /// The OnCalculate() Method will be called on every time unit the datafeed has.
        /// </summary>
        protected override void OnCalculate()
        {
            // The profile is built from real-time trades alone (OnLevel1); historical bars add
            // nothing.
        }

        /// <summary>
        /// Is executed one time while on the strategy start.
        /// </summary>
        protected override void OnStart()
        {
            OnDispose();
            started = false;
            highVol = 0;
            highSum = 0;
            int alpha = System.Math.Max(0, System.Math.Min(255, areaOpacity));
            brushUp = new SolidBrush(Color.FromArgb(alpha, upColor));
            brushDown = new SolidBrush(Color.FromArgb(alpha, downColor));
            brushNeutral = new SolidBrush(Color.FromArgb(alpha, neutralColor));
            linePen = new Pen(barLineColor, 1);
        }

        /// <summary>
        /// Is executed every time a new Level1 Quote arrives.
        /// </summary>
        protected override void OnLevel1(ValbeZa.API.Level1Args e)
        {
            PaintLevel1(e);
        }

        public override void OnPaint(Graphics graphics, Rectangle rect, double minVol, double maxVol)
        {
            if (grippe.Count == 0 || highVol <= 0 || brushUp == null)
                return;
            PaintRight(graphics, rect, WidthShare);
        }

        /// <summary>
        /// Is executed one time while on the strategy deconstruction.
        /// </summary>
        protected override void OnDispose()
        {
            grippe.Clear();
            if (brushUp != null) brushUp.Dispose();
            if (brushDown != null) brushDown.Dispose();
            if (brushNeutral != null) brushNeutral.Dispose();
            if (linePen != null) linePen.Dispose();
            brushUp = brushDown = brushNeutral = null;
            linePen = null;
        }

        /// <summary>
        /// The height in pixels between two prices on the chart (at least one pixel).
        /// </summary>
        private double GetPipPrize(double OpenPrize, double ClosePrize) 
        { 
            return System.Math.Max(1, System.Math.Abs(Chart.GetYByValue(this, OpenPrize) - Chart.GetYByValue(this, ClosePrize))); 
        }

        public override string ToString()
        {
            return "VolumeProfile";
        }
        #endregion

        #region Properties
        #region UpColor
        /// <summary>
        /// Hidden from the property grid. This string carries UpColor into saved settings, because
        /// the Color property itself is marked XmlIgnore and is left out of the XML.
        /// </summary>
        [Browsable(false)]
        public string UpColorSerialize
        {
            get { return SerializableColor.ToString(upColor); }
            set { upColor = SerializableColor.FromString(value); }
        }

        /// <summary>
        /// The leading digit fixes the order in the property grid, which sorts display names
        /// alphabetically; renumber the rest when inserting a property.
        /// </summary>
        [DisplayName("1 Buy color")]
        [Description("Buy trades.")]
        [CategoryVisual]
        [XmlIgnore()]
        public Color UpColor
        {
            get { return upColor; }
            set { upColor = value; }
        }
        #endregion

        #region NeutralColor
        /// <summary>
        /// Saved-settings twin of NeutralColor, hidden from the grid for the same reason as
        /// UpColorSerialize.
        /// </summary>
        [Browsable(false)]
        public string NeutralColorSerialize
        {
            get { return SerializableColor.ToString(neutralColor); }
            set { neutralColor = SerializableColor.FromString(value); }
        }

        [DisplayName("2 Neutral color")]
        [Description("Inside marklet trades.")]
        [XmlIgnore()]
        [CategoryVisual]
        public Color NeutralColor
        {
            get { return neutralColor; }
            set { neutralColor = value; }
        }
        #endregion

        #region DownColor
        /// <summary>
        /// Saved-settings twin of DownColor; hidden from the grid, and the only route by which the
        /// color reaches XML.
        /// </summary>
        [Browsable(false)]
        public string DownColorSerialize
        {
            get { return SerializableColor.ToString(downColor); }
            set { downColor = SerializableColor.FromString(value); }
        }

        [DisplayName("3 Sell color")]
        [Description("Sell trades.")]
        [CategoryVisual]
        [XmlIgnore()]
        public Color DownColor
        {
            get { return downColor; }
            set { downColor = value; }
        }
        #endregion

        #region BarSpacing
        [DisplayName("4 Bar spacing")]
        [Description("Spacing between the volume bars. (0..5)")]
        [CategoryVisual]
        public int BarSpacing
        {
            get { return barSpacing; }
            set { barSpacing = System.Math.Max(0, System.Math.Min(5, value)); }
        }
        #endregion

        #region DrawLines
        [DisplayName("5 Draw lines")]
        [Description("Draw horizontal lines.")]
        [CategoryVisual]
        public bool DrawLines
        {
            get { return drawLines; }
            set { drawLines = value; }
        }
        #endregion

        #region BarLineColor
        /// <summary>
        /// Saved-settings twin of LineColor. Its name does not follow the Up/Neutral/Down pattern,
        /// and renaming it changes the XML element name used in saved settings.
        /// </summary>
        [Browsable(false)]
        public string LineColorSerialize
        {
            get { return SerializableColor.ToString(barLineColor); }
            set { barLineColor = SerializableColor.FromString(value); }
        }

        [DisplayName("6 Line color")]
        [Description("Color of the line between the volume bars.")]
        [XmlIgnore()]
        [CategoryVisual]
        public Color LineColor
        {
            get { return barLineColor; }
            set { barLineColor = value; }
        }
        #endregion

        #region AreaOpacity
        /// <summary>
        /// The stated range is that of a Color alpha channel, from 0 for fully transparent to 255
        /// for opaque.
        /// </summary>
        [DisplayName("7 Opacity")]
        [Description("The opacity of the volume bars. (0..255).")]
        [CategoryVisual]
        public int Opacity
        {
            get { return areaOpacity; }
            set { areaOpacity = System.Math.Max(0, System.Math.Min(255, value)); }
        }
        #endregion
        #endregion

        #region CodeArea
        /// <summary>
        /// One horizontal bar per price level from the right edge, the longest taking percent of
        /// the width: green where buys outweigh sells, red where sells do, grey where they are even;
        /// and "#" above the bar where counting started.
        /// </summary>
        private void PaintRight(Graphics graphics, Rectangle rect, double percent)
        { 
            double tickSize = Instrument != null && Instrument.TickSize > 0 ? Instrument.TickSize : 0;
            foreach (Tick tick in grippe.Values)
            {
                double y = Chart.GetYByValue(this, tick.Prize);
                double height = tickSize > 0 ? GetPipPrize(tick.Prize, tick.Prize + tickSize) : 1;
                double total = tick.BuyValue + tick.SellValue;
                int length = (int)(total / highVol * rect.Width * percent);
                if (length <= 0)
                    continue;
                int barHeight = System.Math.Max(1, (int)height - barSpacing);
                SolidBrush brush = tick.BuyValue > tick.SellValue ? brushUp : tick.BuyValue < tick.SellValue ? brushDown : brushNeutral;
                graphics.FillRectangle(brush, rect.Right - length, (int)(y - barHeight / 2.0), length, barHeight);
                if (drawLines)
                    graphics.DrawLine(linePen, rect.Right - length, (int)y, rect.Right, (int)y);
            }
            if (started && Bars != null && Bars.Count > 0)
            {
                int index = Bars.GetBarIndex(startTime);
                if (index >= 0)
                    graphics.DrawString("#", Chart.Font ?? SystemFonts.DefaultFont, brushNeutral,
                        Chart.GetXByDateTime(Bars.GetTime(index)), Chart.GetYByValue(this, Bars.GetHigh(index)) - 15);
            }
        }

        /// <summary>
        /// Counts a trade at its price: at or above the ask as a buy, at or below the bid as a
        /// sell, otherwise half to each; true when the profile changed.
        /// </summary>
        private bool PaintLevel1(ValbeZa.API.Level1Args e)
        {
            if (e.MarketDataType != MarketDataType.Last || e.Volume <= 0 || e.LastPrice <= 0)
                return false;
            if (!started)
            {
                started = true;
                startTime = e.Time;
            }
            Tick tick;
            if (!grippe.TryGetValue(e.LastPrice, out tick))
            {
                tick = new Tick { Prize = e.LastPrice };
                grippe.Add(e.LastPrice, tick);
            }
            if (e.AskPrice > 0 && e.LastPrice >= e.AskPrice)
                tick.BuyValue += e.Volume;
            else if (e.BidPrice > 0 && e.LastPrice <= e.BidPrice)
                tick.SellValue += e.Volume;
            else
            {
                tick.BuyValue += e.Volume / 2.0;
                tick.SellValue += e.Volume / 2.0;
            }
            highSum += e.Volume;
            highVol = System.Math.Max(highVol, tick.BuyValue + tick.SellValue);
            return true;
        }
        #endregion
    }
}
