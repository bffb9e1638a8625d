using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Pressure is the momentum of the close's place in its Bollinger band (0 at the middle band,
    /// 100 at the upper, -100 at the lower); Upper and Lower are the levels that only the highest
    /// and the lowest RangePercentage percent of the last LookBackPeriod columns reach.
    /// </summary>
    [Description("Measures the Bollinger Momentum. If the lines are going far off the thresholds, the Market has a good potential to reverse.")]
    public class MarketPressure : Indicator
    {
        #region Variables

        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Pressure
        {
            get { return Outputs[0]; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Middle
        {
            get { return Outputs[1]; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Upper
        {
            get { return Outputs[2]; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Lower
        {
            get { return Outputs[3]; }
        }

        private int m_intPeriod = 25;
        [InputParameter]
        public int Period
        {
            get
            {
                return m_intPeriod;
            }
            set
            {
                m_intPeriod = value;
            }
        }

        private double m_dDeviation = 2.0;
        [InputParameter]
        public double Deviation
        {
            get
            {
                return m_dDeviation;
            }
            set
            {
                m_dDeviation = value;
            }
        }

        private int m_rangePercentage = 20;
        [InputParameter]
        public int RangePercentage
        {
            get
            {
                return m_rangePercentage;
            }
            set
            {
                m_rangePercentage = value;
            }
        }

        private int m_momentumPeriod = 5;
        [InputParameter]
        public int MomentumPeriod
        {
            get
            {
                return m_momentumPeriod;
            }
            set
            {
                m_momentumPeriod = value;
            }
        }

        private int m_lookBackPeriod = 2000;
        [InputParameter]
        public int LookBackPeriod
        {
            get
            {
                return m_lookBackPeriod;
            }
            set
            {
                m_lookBackPeriod = value;
            }
        }

        /// <summary>
        /// The distinct positive (upper) and negative (lower) columns of the look-back, ascending;
        /// the column histories keep them in bar order.
        /// </summary>
        private UniqueSortedList upperHistory;
        private UniqueSortedList lowerHistory;
        private List<double> columnsShortHistory;
        private List<double> columnsLongHistory;
        #endregion

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.SteelBlue, OutputSerieDrawStyle.Bar, "Pressure"));
            Add(new OutputDescriptor(Color.Gray, "Middle"));
            Add(new OutputDescriptor(Color.Green, "Upper"));
            Add(new OutputDescriptor(Color.Red, "Lower"));
            IsOverlay = false;
            upperHistory = new UniqueSortedList();
            lowerHistory = new UniqueSortedList();
            columnsShortHistory = new List<double>();
            columnsLongHistory = new List<double>();
        }

        protected override void OnCalculate()
        {
            if (ProcessingBarIndex < MomentumPeriod)
                return;
            Bollinger bollinger = Bollinger(InSeries, Deviation, Period);
            double pressure = BandPosition(bollinger, 0) - BandPosition(bollinger, MomentumPeriod);
            Pressure.Set(pressure);

            // The columns of this bar count once, however often the bar is calculated.
            if (lastColumnBar == ProcessingBarIndex)
            {
                RemoveLast(columnsLongHistory, lastColumnWasLong);
                RemoveLast(columnsShortHistory, !lastColumnWasLong);
            }
            lastColumnBar = ProcessingBarIndex;
            lastColumnWasLong = pressure >= 0;
            List<double> columns = lastColumnWasLong ? columnsLongHistory : columnsShortHistory;
            columns.Add(pressure);
            if (columns.Count > LookBackPeriod)
                columns.RemoveAt(0);

            upperHistory = new UniqueSortedList();
            lowerHistory = new UniqueSortedList();
            getRangeFinal(columnsLongHistory, upperHistory);
            getRangeFinal(columnsShortHistory, lowerHistory);
            Lower.Set(GetLowerRange());
            adjustedUpperRange(GetUpperRange());
        }

        private int lastColumnBar = -1;
        private bool lastColumnWasLong;

        private static void RemoveLast(List<double> columns, bool remove)
        {
            if (remove && columns.Count > 0)
                columns.RemoveAt(columns.Count - 1);
        }

        /// <summary>
        /// The close barsAgo bars back in its band: 0 at the middle band, 100 at the upper, -100
        /// at the lower.
        /// </summary>
        private double BandPosition(Bollinger bollinger, int barsAgo)
        {
            double half = bollinger.Upper[barsAgo] - bollinger.Middle[barsAgo];
            return half == 0 ? 0 : (InSeries[barsAgo] - bollinger.Middle[barsAgo]) / half * 100;
        }

        /// <summary>
        /// Plots the upper range, and the middle line half way to the lower range.
        /// </summary>
        private void adjustedUpperRange(double upper)
        {
            Upper.Set(upper);
            Middle.Set((upper + GetLowerRange()) / 2);
        }

        /// <summary>
        /// The level that only the highest RangePercentage percent of the distinct positive columns
        /// reach (0 while there are none).
        /// </summary>
        public double GetUpperRange()
        {
            if (upperHistory == null || upperHistory.Count == 0)
                return 0;
            int inRange = (int)Math.Ceiling(upperHistory.Count * RangePercentage / 100.0);
            return upperHistory.Values[Math.Max(0, Math.Min(upperHistory.Count - 1, upperHistory.Count - inRange))];
        }

        /// <summary>
        /// The level that only the lowest RangePercentage percent of the distinct negative columns
        /// reach (0 while there are none).
        /// </summary>
        public double GetLowerRange()
        {
            if (lowerHistory == null || lowerHistory.Count == 0)
                return 0;
            int inRange = (int)Math.Ceiling(lowerHistory.Count * RangePercentage / 100.0);
            return lowerHistory.Values[Math.Max(0, Math.Min(lowerHistory.Count - 1, inRange - 1))];
        }

        void getRangeFinal(List<double> dataValues, UniqueSortedList range)
        {
            foreach (double value in dataValues)
                range.Add(value);
        }

        /// <summary>
        /// Long pressure: the column reaches the upper range; short pressure: it reaches
        /// the lower range.
        /// </summary>
        public Boolean IsMarketPressureLong()
        {
            return Pressure.Count > 0 && GetUpperRange() > 0 && Pressure[0] >= GetUpperRange();
        }

        public Boolean IsMarketPressureShort()
        {
            return Pressure.Count > 0 && GetLowerRange() < 0 && Pressure[0] <= GetLowerRange();
        }

        protected override int GetRequiredBarsCount()
        {
            return Period + MomentumPeriod;
        }

        [XmlIgnore]
        [Browsable(false)]
        public override double UpperRange
        {
            get
            {
                return GetUpperRange();
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public override double MiddleRange
        {
            get { return (GetUpperRange() + GetLowerRange()) / 2; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public override double LowerRange
        {
            get
            {
                return GetLowerRange();
            }
        }
    }
}
