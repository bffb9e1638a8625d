using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    [Description("The indicator provides fast and precise extreme values/points in the price movements. The StochRSI can be used as a trend filter in higher timeframes as well as a tool for better entry timing.")]
    public class StochRSI : Indicator
    {


        #region Parameter

        [InputParameter]
        [Description("Count of historical Bars")]
        public int Period { get; set; }

        #endregion

        #region input/output variables

        /// <summary>
        ///  Set here the upper range of you indicator.
        /// </summary>
        [Browsable(false)]  
        [XmlIgnore()]
        public override double UpperRange
        {
            // These levels are fractions (0.25, 0.5, 0.75), not the 15/85 used by the stochastics.
            // The two sets are not interchangeable when building conditions.
            get { return 0.75; }
        }

        /// <summary>
        ///  Set here the middle range of you indicator.
        /// </summary>
        [Browsable(false)]  
        [XmlIgnore()]
        public override double MiddleRange
        {
            // Of these indicators, only this one overrides MiddleRange. It sits halfway between
            // the lower and upper levels.
            get { return 0.5; }
        }

        /// <summary>
        ///Set here the lower range of you indicator.
        /// </summary>
        [Browsable(false)]  
        [XmlIgnore()]
        public override double LowerRange
        {
            get { return 0.25; }
        }

        /// <summary>
        /// Specifies the filter to be used for the indicator in real-time trading.
        /// </summary>
        public override ConditionsFilter ConditionFilter
        {
            // Uses the same OscillatorFilter as the stochastics, so all three fall under the same
            // condition filtering.
            get { return ConditionsFilter.OscillatorFilter; }
        }

        #endregion

        #region variables
        private int start;

        #endregion

        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Green, "StochRSI"));
        }

        /// <summary>
        /// Where the RSI stands in its range of the last Period bars, 0 … 1 (0.5 while the range is flat).
        /// </summary>
        protected override void OnCalculate()
        {
            if (Period <= 0)
                return;
            RSI rsi = RSI(InSeries, Period, 0);
            start = System.Math.Min(Period, ProcessingBarIndex + 1);
            double high = rsi[0], low = rsi[0];
            for (int barsAgo = 1; barsAgo < start; barsAgo++)
            {
                high = System.Math.Max(high, rsi[barsAgo]);
                low = System.Math.Min(low, rsi[barsAgo]);
            }
            OutSeries.Set(high == low ? 0.5 : (rsi[0] - low) / (high - low));
        }
    }
}
