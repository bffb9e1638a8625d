using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Exposes settings, four output series and range queries, but calculates nothing; all getters
    /// return fixed values.
    /// </summary>
    [Description("Measures the Bollinger Momentum. If the lines are going far off the thresholds, the Market has a good potential to reverse.")]
    public class MarketPressure : Indicator
    {
        #region Variables

        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Pressure
        {
            // Null series; any caller indexing Pressure, Middle, Upper or Lower would throw.
            get { return null; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Middle
        {
            get { return null; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Upper
        {
            get { return null; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Lower
        {
            get { return null; }
        }

        /// <summary>
        /// Defaults 25, 2.0, 20, 5 and 2000 live in these fields but the properties below neither
        /// return nor store them.
        /// </summary>
        private int m_intPeriod = 25;
        [InputParameter]
        public int Period
        {
            get
            {
                // Always 0, not m_intPeriod; a zero period would be invalid for any Bollinger
                // calculation built on it.
                return 0;
            }
            set
            {
            }
        }

        private double m_dDeviation = 2.0;
        [InputParameter]
        public double Deviation
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        private int m_rangePercentage = 20;
        [InputParameter]
        public int RangePercentage
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        private int m_momentumPeriod = 5;
        [InputParameter]
        public int MomentumPeriod
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        private int m_lookBackPeriod = 2000;
        [InputParameter]
        public int LookBackPeriod
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Never initialised, so they remain null.
        /// </summary>
        private UniqueSortedList upperHistory;
        private UniqueSortedList lowerHistory;
        private List<double> columnsShortHistory;
        private List<double> columnsLongHistory;
        #endregion

        protected override void OnInit()
        {

        }

        protected override void OnCalculate()
        {
        }

        private void adjustedUpperRange(double upper)
        {
        }

        public double GetUpperRange()
        {
            return 0;
        }

        public double GetLowerRange()
        {
            return 0;
        }

        void getRangeFinal(List<double> dataValues, UniqueSortedList range)
        {
        }

        /// <summary>
        /// Both directional checks return true at once, so long and short pressure are always
        /// reported together.
        /// </summary>
        public Boolean IsMarketPressureLong()
        {
            return true;
        }

        public Boolean IsMarketPressureShort()
        {
            return true;
        }

        protected override int GetRequiredBarsCount()
        {
            // Reports 0 required bars.
            return 0;
        }

        [XmlIgnore]
        [Browsable(false)]
        public override double UpperRange
        {
            get
            {
                // Range overrides all report 0, so upper, middle and lower coincide.
                return 0;
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public override double MiddleRange
        {
            get { return 0; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public override double LowerRange
        {
            get
            {
                return 0;
            }
        }
    }
}
