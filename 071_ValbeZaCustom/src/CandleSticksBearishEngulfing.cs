/*
 * Marks bearish engulfing patterns. When CandleStickFunctions reports one on the current bar, the
 * trend before the pattern is checked. A result of 1 draws an arrow above the bar and writes 1,
 * and any other result writes -1. Bars without the pattern write 0, so PatternFound holds a value
 * for every bar.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.API;
using ValbeZa.Helper;
namespace ValbeZa.Custom
{
    [Description("Candlestick-Pattern: BearishEngulfing.")]
    public class CandleSticksBearishEngulfing : Indicator
    {
        #region Methods

        private Color TrendOl_Style;
        protected override void OnInit()
        {
            // The pattern signal (1 found, -1 found against the trend, 0 none) stands in a panel of its own.
            Add(new OutputDescriptor(Color.Red, "PatternFound"));
            IsOverlay = false;
        }

        protected override void OnCalculate()
        {
            // The pattern counts when it turns the trend of the TrendStrength bars before its first bar.
            if (CandleStickFunctions.IsBearishEngulfing(this))
            {
                // Offset 2 starts the trend check before the pattern's bars. Only a result of 1
                // confirms this bearish pattern, while 0 and -1 both fall to the -1 branch.
                if (CandleStickFunctions.IsTrend(this, TrendStrength, 2) == 1)
                {
                    // The arrow sits four ticks above the high. Adding the bar index to the name
                    // gives each bar's arrow a name of its own.
                    AddChartArrowDown("BearishEngulfing" + ProcessingBarIndex, true, 0, High[0] + (4 * TickSize), Color.BlueViolet, false);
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

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries PatternFound
        {
            // Position 0 is the only output added in OnInit.
            get { return Outputs[0]; }
        }

        #endregion

        #region Properties settable in Dialog

        /// <summary>
        /// Passed to IsTrend as the count of bars that make up the trend before the pattern.
        /// </summary>
        [InputParameter]
        [DisplayName("Trend strength")]
        [Description("Trend strength")]
        public int TrendStrength { get; set; }

        #endregion
    }
}
