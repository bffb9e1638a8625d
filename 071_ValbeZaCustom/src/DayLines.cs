using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Keeps yesterday's high, low and close and today's open as series with one value per bar, so
    /// each can be read back by a barsAgo offset.
    /// </summary>
    [Description("Another presentation of the OHLC lines")]
    public class DayLines : Indicator
    {
        #region Private variables

        DateTime barTime;
        double m_todaysOpen;

        /// <summary>
        /// Values for the previous day; the 2DaysAgo fields below hold the day before that.
        /// </summary>
        double m_yesterdaysHigh;
        double m_yesterdaysLow;
        double m_yesterdaysClose;

        double m_2DaysAgoHigh;
        double m_2DaysAgoLow;
        double m_2DaysAgoClose;

        /// <summary>
        /// All four flags start false until set through the matching input property.
        /// </summary>
        bool m_showYesterdaysHigh;
        bool m_showYesterdaysLow;
        bool m_showYesterdaysClose;

        bool m_showTodaysOpen;

        /// <summary>
        /// Protected, so derived indicators can read or change these two flags.
        /// </summary>
        protected bool isExternal = false;
        protected bool isInitialized = false;

        private int m_DaysBack;
        private int m_DaysBackLimit;

        private DateTime m_CurrentBar;
        private bool m_bFirst;

        // Maintains data series
        private DataSeries ds_PriorHigh;
        private DataSeries ds_PriorLow;
        private DataSeries ds_PriorClose;
        private DataSeries ds_TodaysOpen;

        #endregion

        #region Indicator Overrides

        /// <summary>
        /// Performs indicator creation.
        /// </summary>
        protected override void OnInit()
        {
        }

        protected override void OnStart()
        {
        }

        /// <summary>
        /// Performs indicator calculation.
        /// This method is triggered on both: historical and realtime bars.
        /// </summary>
        protected override void OnCalculate()
        {
        }

        /// <summary>
        /// Does most of the work required to calculate the day lines.
        /// </summary>
        public void PerformMyDayLines()
        {
        }

        private void SetYesterdaysHigh(double a)
        {
        }

        private void SetYesterdaysLow(double a)
        {
        }

        private void SetYesterdaysClose(double a)
        {
        }

        private void SetTodaysOpen(double a)
        {
        }

        /// <summary>
        /// Returns today's open value for the requested bar..
        /// </summary>
        /// <param name="barsAgo">bars back the instrument's current time</param>
        /// <returns>price value</returns>
        public double GetTodaysOpen(int barsAgo)
        {
            return 0;
        }

        /// <summary>
        /// Returns yesterday's high price for the requested bar.
        /// </summary>
        /// <param name="barsAgo">bars back the instrument's current time</param>
        /// <returns>price value</returns>
        public double GetPriorHigh(int barsAgo)
        {
            return 0;
        }

        /// <summary>
        /// Returns yesterday's low price for the requested bar.
        /// </summary>
        /// <param name="barsAgo">bars back the instrument's current time</param>
        /// <returns>price value</returns>
        public double GetPriorLow(int barsAgo)
        {
            return 0;
        }

        /// <summary>
        /// Returns prior day's close price for the requested bar.
        /// </summary>
        /// <param name="barsAgo">bars back the instrument's current time</param>
        /// <returns>price value</returns>
        public double GetPriorClose(int barsAgo)
        {
            return 0;
        }
        #endregion

        #region Properties

        #region OUTPUT

        /// <summary>
        /// These four properties return the backing series themselves; each is null until its field
        /// is assigned.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries PriorHigh => ds_PriorHigh;

        [XmlIgnore()]
        [Browsable(false)]
        public DataSeries PriorLow => ds_PriorLow;

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries PriorClose => ds_PriorClose;

        [XmlIgnore()]
        [Browsable(false)]
        public DataSeries TodaysOpen => ds_TodaysOpen;

        #endregion

        /// <summary>
        /// Setting a flag only stores it; no recalculation is started from here.
        /// </summary>
        [InputParameter()]
        public bool ShowYesterdaysHigh
        {
            get
            {
                return this.m_showYesterdaysHigh;
            }

            set
            {
                this.m_showYesterdaysHigh = value;
            }
        }

        [InputParameter()]
        public bool ShowYesterdaysLow
        {
            get
            {
                return this.m_showYesterdaysLow;
            }

            set
            {
                this.m_showYesterdaysLow = value;
            }
        }

        [InputParameter()]
        public bool ShowYesterdaysClose
        {
            get
            {
                return this.m_showYesterdaysClose;
            }

            set
            {
                this.m_showYesterdaysClose = value;
            }
        }

        [InputParameter()]
        public bool ShowTodaysOpen
        {
            get
            {
                return this.m_showTodaysOpen;
            }

            set
            {
                this.m_showTodaysOpen = value;
            }
        }

        /// <summary>
        /// Stored as given; zero or negative values are not rejected here.
        /// </summary>
        [InputParameter()]
        public int DaysBack
        {
            get
            {
                return this.m_DaysBack;
            }
            set
            {
                this.m_DaysBack = value;
            }
        }

        /// <summary>
        /// The three range overrides always return 0, whatever bars are loaded.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public override double UpperRange
        {
            get
            {
                return 0;
            }
        }

        [XmlIgnore()]
        [Browsable(false)]
        public override double MiddleRange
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
    }
}
