using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

using ValbeZa.Plugins;
using ValbeZa.API;
using ValbeZa.Helper;

using ValbeZa.Custom;

/// <summary>
/// The CandleStickPattern indicator looks for specific candlestick formations 
/// known as japanese candlestick patterns. 
/// </summary>
namespace ValbeZa.Custom
{
    /// <summary>
    /// A single indicator whose pattern is chosen through StickPatterns rather than one class per
    /// pattern.
    /// </summary>
    [Description("The CandleStickPattern indicator looks for specific candlestick formations known as japanese candlestick patterns. ")]
    
    public class CandleStickPattern : Indicator
    {
        #region Methods

        /// <summary>
        /// The bearish and bullish pattern colors.
        /// </summary>
        private readonly Color _bearish = Color.Red;
        private readonly Color _bullish = Color.Green;
        /// <summary>
        /// Color for the trend, held outside the two fixed pattern colors.
        /// </summary>
        private Color _trendColor;

        protected override void OnInit()
        {
            // The pattern signal (1 found, -1 found against the trend, 0 none) stands in a panel of its own.
            Add(new OutputDescriptor(_trendColor.IsEmpty ? _bearish : _trendColor, "PatternFound"));
            IsOverlay = false;
        }

        protected override void OnCalculate()
        {
            // The chosen pattern counts when it turns the trend of the TrendStrength bars before it (the doji needs none).
            int trend;
            if (CandleStickFunctions.IsPattern(this, StickPatterns, out trend))
            {
                if (trend == 0 || CandleStickFunctions.IsTrend(this, TrendStrength, 1) == trend)
                {
                    if (trend < 0)
                        AddChartArrowUp(StickPatterns.ToString() + ProcessingBarIndex, true, 0, Low[0] - (2 * TickSize), _bullish, false);
                    else
                        AddChartArrowDown(StickPatterns.ToString() + ProcessingBarIndex, true, 0, High[0] + (4 * TickSize), _bearish, false);
                    PatternFound.Set(1);
                }
                else
                {
                    PatternFound.Set(-1);
                }
            }
            else
            {
                PatternFound.Set(0);
            }
        }

        #endregion

        #region Properties not settable in dialog

        /// <summary>
        /// Output series in Values[0]. It is hidden from the grid and not serialized.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries PatternFound
        {
            get { return Outputs[0]; }
        }

        #endregion

        #region Properties settable in Dialog

        /// <summary>
        /// Pattern to look for. Bearish engulfing is the default when nothing has been chosen.
        /// </summary>
        [Description("Choose your Candle Stick pattern.")]
        [InputParameter]
        [DisplayName("Candle Stick Pattern")]
        public CandleStickPatterns StickPatterns { get; set; } = CandleStickPatterns.BearishEngulfing;

        /// <summary>
        /// Number of bars used to judge trend strength. There is no initializer, so it starts at 0.
        /// </summary>
        [Description("Count of bars to detect the Trend strength")]
        [InputParameter]
        [DisplayName("Trend strength")]
        public int TrendStrength { get; set; }

        #endregion

        #region ToString

        /// <summary>
        /// This fixed text is shown instead of the default name, whatever pattern is chosen.
        /// </summary>
        public override string ToString()
        {
            return "ValbeZa - Candlestick Pattern";
        }

        #endregion
    }
}
