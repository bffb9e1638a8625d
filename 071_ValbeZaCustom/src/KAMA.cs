/*
 * Computes Kaufman's adaptive moving average. On each bar, the efficiency ratio is the net input
 * change over the last Period bars divided by the sum of the absolute bar-to-bar changes. The
 * ratio picks a smoothing constant between the Fast and Slow EMA constants, which is then squared,
 * and the average moves that fraction of the way toward the input. The ratio is kept in its own
 * series and offered as the Sensor.
 */
using System;
using ValbeZa.API;
using ValbeZa.Plugins;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Serialization;

namespace ValbeZa.Custom
{
    /// <summary>
    /// KAMA, Kaufman's Adaptive Moving Average.
    /// Does not contain any strategy logic. Job is to encapsulate series and indicator specific methods
    /// </summary>
    [Description("The KAMA is based on an EMA in which a trend efficiency ratio controls the weight of future price changes. This efficiency ratio (the squared efficiency factor) is a measure that can also be used by itself. The trend efficiency is the ratio of the absolute price change from the start to the end of the period, and the total of the absolute daily price changes. At higher trending efficiencies (i.e. straight price movements) without too much variation, the extra price carries a higher weighting, according to a shorter day period setting. Lower trending frequencies carry a smaller weighting.")]
    public class KAMA : Indicator
    {
        /// <summary>
        /// Defaults: fast length 2, look-back 10 bars, slow length 30.
        /// </summary>
        private int _fast = 2;
        private int _period = 10;
        private int _slow = 30;

        /// <summary>
        /// The efficiency ratio of each bar, offered as the Sensor.
        /// </summary>
        DataSeries efficiencyRatio;

        protected override void OnInit()
        {
            //required by indi wizard
            Add(new LevelLine(Color.Gray, 0, "Neutral"));
            efficiencyRatio = new DataSeries(this);
            Add(new OutputDescriptor(new Pen(Color.RoyalBlue, 4) { DashStyle = DashStyle.Dot }, OutputSerieDrawStyle.Dot, "KAMA"));
            CalculateOnClosedBar = false;
        }

        protected override void OnCalculate()
        {
            // The first bar starts the average at its input; later bars look back Period bars,
            // or as many as there are.
            if (ProcessingBarIndex == 0)
            {
                // Seeds the average with the first input so later bars have an OutSeries[1] to
                // build on.
                OutSeries.Set(InSeries[0]);
                return;
            }
            // Early bars use the bars available: at bar 4 with Period 10, n is 4.
            int n = Math.Min(Period, ProcessingBarIndex);
            double volatility = 0;
            for (int i = 0; i < n; i++)
                volatility += Math.Abs(InSeries[i] - InSeries[i + 1]);
            // A flat window gives 0 rather than dividing by zero. Steps of +1, -1, +1 give a net
            // of 1 over 3, so the ratio is 0.333.
            efficiencyRatio.Set(volatility == 0 ? 0 : Math.Abs(InSeries[0] - InSeries[n]) / volatility);
            // With the defaults: 2/3 ≈ 0.667 for fast and 2/31 ≈ 0.0645 for slow.
            double fastSc = 2.0 / (Fast + 1), slowSc = 2.0 / (Slow + 1);
            // A ratio of 1 gives 0.667² ≈ 0.444, and a ratio of 0 gives 0.0645² ≈ 0.0042.
            double sc = Math.Pow(efficiencyRatio[0] * (fastSc - slowSc) + slowSc, 2);
            // Example: a previous value of 100, an input of 110 and sc 0.444 give 104.44.
            OutSeries.Set(OutSeries[1] + sc * (InSeries[0] - OutSeries[1]));
        }

        #region Properties
        [InputParameter]
        [Description("Fast Length.")]
        public int Fast
        {
            get
            {
                return _fast;
            }
            set
            {
                _fast = value;
            }
        }

        [InputParameter]
        [Description("Count of historical bars.")]
        public int Period
        {
            get
            {
                return _period;
            }
            set
            {
                _period = value;
            }
        }

        [InputParameter]
        [Description("Slow Length.")]
        public int Slow
        {
            get
            {
                return _slow;
            }
            set
            {
                _slow = value;
            }
        }

        [XmlIgnore()]
        [Browsable(false)]
        public override double MiddleRange
        {
            // Matches the neutral level line at 0 added in OnInit.
            get { return 0; } //neutral
        }

        public override ValbeZa.API.ConditionsFilter ConditionFilter
        {
            get { return ConditionsFilter.CrossComparerOnly; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public override IDataSeries Sensor
        {
            // Exposes the efficiency ratio rather than the average itself.
            get { return efficiencyRatio; }
        }
        #endregion
    }
}
