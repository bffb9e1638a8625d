using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <description>
/// Indicator Ultimate Oscillator
/// </description>
/// 

#region ValbeZa Automatically Generated Code. DO NOT CHANGE!

namespace ValbeZa.Custom
{
    /// <summary>
    /// The Ultimate Oscillator was developed by Larry Williams and published
    /// in 1985 for the first time. The indicator is calculated using the
    /// weighted sum of three oscillators in various timeframes. The three
    /// timeframes represent short-term, middle and long-term market cycles. The
    /// typical period lengths are 7, 14 and 28. 
    /// 
    /// The value of the indicator fluctuates between 0 and 100. Outputs above 
    /// 70 are overbought, and values below 30 are oversold.
    /// </summary>
    [Description("The Ultimate Oscillator was developed by Larry Williams and published in 1985 for the first time."+
            " The indicator is calculated using the weighted sum of three oscillators in various timeframes."+
            " The three timeframes represent short-term, middle and long-term market cycles."+
            " The typical period lengths are 7, 14 and 28."+
            " The value of the indicator fluctuates between 0 and 100."+
            " Outputs above 70 are overbought, and values below 30 are oversold.")]
    public class UltimateOscillator : Indicator
    {
        /// <summary>
        /// Working series kept per bar so the three period sums can read back over earlier bars.
        /// </summary>
        private DataSeries _buyingPressure;
        private DataSeries _trueRange;

        protected override void OnInit()
        {
            IsOverlay = false;
            _buyingPressure = new DataSeries(this);
            _trueRange = new DataSeries(this);
            Add(new OutputDescriptor(System.Drawing.Color.Blue, "UltimateOscillator"));
        }

        protected override void OnCalculate()
        {
            // Buying pressure is the close over the lower of low and last close, the true range the span from that
            // to the higher of high and last close; the three averages (pressure sum / range sum over Fast,
            // Intermediate and Slow bars) weigh 4 : 2 : 1.
            double priorClose = ProcessingBarIndex == 0 ? Close[0] : Close[1];
            _buyingPressure.Set(Close[0] - System.Math.Min(Low[0], priorClose));
            _trueRange.Set(System.Math.Max(High[0], priorClose) - System.Math.Min(Low[0], priorClose));
            int slowest = System.Math.Max(_Fast, System.Math.Max(_Intermediate, _Slow));
            if (_Fast <= 0 || _Intermediate <= 0 || _Slow <= 0 || ProcessingBarIndex < slowest - 1)
                return;
            double[] pressure = new double[3], range = new double[3];
            int[] periods = { _Fast, _Intermediate, _Slow };
            for (int barsAgo = 0; barsAgo < slowest; barsAgo++)
                for (int i = 0; i < 3; i++)
                    if (barsAgo < periods[i])
                    {
                        pressure[i] += _buyingPressure[barsAgo];
                        range[i] += _trueRange[barsAgo];
                    }
            if (range[2] == 0 || range[1] == 0 || range[0] == 0)
                return;
            OutSeries.Set(100 * (4 * pressure[0] / range[0] + 2 * pressure[1] / range[1] + pressure[2] / range[2]) / 7);
        }

        #region Properties

        /// <summary>
        /// Fast, Intermediate and Slow are stored as set. No ordering between them, such as 7 &lt;
        /// 14 &lt; 28, is enforced.
        /// </summary>
        [InputParameter]
        [Description("Count of historical Bars for the fast calculation")]
        public int Fast
        {
            get { return _Fast; }
            set { _Fast = value; }
        }
        private int _Fast;        
        [Description("Count of historical Bars for the intermediate calculation.")]
        [InputParameter]
        public int Intermediate
        {
            get { return _Intermediate; }
            set { this._Intermediate = value; }
        }
        private int _Intermediate;  
        [Description("Count of historical Bars for the slow calculation.")]
        [InputParameter]
        public int Slow
        {
            get { return _Slow; }
            set { this._Slow = value; }
        }
        private int _Slow;   
        /// <summary>
        /// Both range bounds return 0, so no overbought or oversold levels are reported through
        /// these properties, whatever the 70 and 30 levels in the description say.
        /// </summary>
        [XmlIgnore()]
        [Browsable(false)]
        public override double UpperRange
        {
            get
            {
                return 0;
            }
        }
        [Browsable(false)]
        [XmlIgnore()]
        public override double LowerRange
        {
            get
            {
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// This is the only indicator here in the Oscillator filter group; the others use Macd.
        /// </summary>
        public override ConditionsFilter ConditionFilter
        {
            get 
            {
				return ConditionsFilter.Oscillator;
			}
        }     
   }
}
#endregion
