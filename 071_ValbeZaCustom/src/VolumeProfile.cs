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
		private readonly SortedDictionary<double, Tick> grippe;
        #endregion
        #region Description
        /// <summary>
        /// Is executed one time while on the strategy initial start.
        /// </summary>
        protected override void OnInit()
        {
        }

        /// <summary>
        /// The OnCalculate() Method will be called on every time unit the datafeed has.
        /// </summary>
        protected override void OnCalculate()
        {
        }

        /// <summary>
        /// Is executed one time while on the strategy start.
        /// </summary>
        protected override void OnStart()
        {
        }

        /// <summary>
        /// Is executed every time a new Level1 Quote arrives.
        /// </summary>
        protected override void OnLevel1(ValbeZa.API.Level1Args e)
        {
        }

        public override void OnPaint(Graphics graphics, Rectangle rect, double minVol, double maxVol)
        {
        }

        /// <summary>
        /// Is executed one time while on the strategy deconstruction.
        /// </summary>
        protected override void OnDispose()
        {
        }

        private double GetPipPrize(double OpenPrize, double ClosePrize) 
        { 
            return 0; 
        }

        public override string ToString()
        {
            return null;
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
            get { return null; }
            set { }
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
            set { }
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
            get { return null; }
            set { }
        }

        [DisplayName("2 Neutral color")]
        [Description("Inside marklet trades.")]
        [XmlIgnore()]
        [CategoryVisual]
        public Color NeutralColor
        {
            get { return neutralColor; }
            set { }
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
            get { return null; }
            set { }
        }

        [DisplayName("3 Sell color")]
        [Description("Sell trades.")]
        [CategoryVisual]
        [XmlIgnore()]
        public Color DownColor
        {
            get { return downColor; }
            set { }
        }
        #endregion

        #region BarSpacing
        [DisplayName("4 Bar spacing")]
        [Description("Spacing between the volume bars. (0..5)")]
        [CategoryVisual]
        public int BarSpacing
        {
            get { return 0; }
            set { }
        }
        #endregion

        #region DrawLines
        [DisplayName("5 Draw lines")]
        [Description("Draw horizontal lines.")]
        [CategoryVisual]
        public bool DrawLines
        {
            get { return true; }
            set { }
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
            get { return null; }
            set { }
        }

        [DisplayName("6 Line color")]
        [Description("Color of the line between the volume bars.")]
        [XmlIgnore()]
        [CategoryVisual]
        public Color LineColor
        {
            get { return barLineColor; }
            set { }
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
            get { return 0; }
            set { }
        }
        #endregion
        #endregion

        #region CodeArea
        private void PaintRight(Graphics graphics, Rectangle rect, double percent)
        { 
        }

        private bool PaintLevel1(ValbeZa.API.Level1Args e)
        {
            return true;
        }
        #endregion
    }
}
