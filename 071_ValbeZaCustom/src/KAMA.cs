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
        private int _fast = 2;
        private int _period = 10;
        private int _slow = 30;

        /// <summary>
        /// Never assigned here, so Sensor returns null.
        /// </summary>
        DataSeries efficiencyRatio;

        protected override void OnInit()
        {
            //required by indi wizard
            Add(new LevelLine(Color.Gray, 0, "Neutral"));
            Add(new OutputDescriptor(new Pen(Color.RoyalBlue, 4) { DashStyle = DashStyle.Dot }, OutputSerieDrawStyle.Dot, "KAMA"));
            // Recalculates on every tick, so the value for the open bar changes until the bar
            // closes.
            CalculateOnClosedBar = false;
        }

        protected override void OnCalculate()
        {
            // Two earlier closes are needed, so bars 0 and 1 get no value.
            if (ProcessingBarIndex >= 2)
            {
                // A 1-2-1 weighted average of the last three closes, e.g. 10, 12, 14 give
                // (10+24+14)/4 = 12; Fast, Period and Slow are not used.
                OutSeries.Set((Close[0] + 2 * Close[1] + Close[2]) / 4);
            }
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
                return;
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
                return;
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
                return;
            }
        }

        [XmlIgnore()]
        [Browsable(false)]
        public override double MiddleRange
        {
            get { return 0; } //neutral
        }

        public override ValbeZa.API.ConditionsFilter ConditionFilter
        {
            // Limits conditions built on this indicator to cross comparisons.
            get { return ConditionsFilter.CrossComparerOnly; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public override IDataSeries Sensor
        {
            get { return efficiencyRatio; }
        }
        #endregion
    }
}
