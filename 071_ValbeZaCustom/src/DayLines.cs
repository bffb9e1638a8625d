using System;
using System.Drawing;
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
            ds_PriorHigh = new DataSeries(this);
            ds_PriorLow = new DataSeries(this);
            ds_PriorClose = new DataSeries(this);
            ds_TodaysOpen = new DataSeries(this);
            // A line is drawn only where it is to be shown.
            if (ShowYesterdaysHigh) Add(new OutputDescriptor(Color.Green, "PriorHigh"));
            if (ShowYesterdaysLow) Add(new OutputDescriptor(Color.Red, "PriorLow"));
            if (ShowYesterdaysClose) Add(new OutputDescriptor(Color.Blue, "PriorClose"));
            if (ShowTodaysOpen) Add(new OutputDescriptor(Color.Orange, "TodaysOpen"));
        }

        /// <summary>
        /// A calculation starts with no day seen yet.
        /// </summary>
        protected override void OnStart()
        {
            m_CurrentBar = DateTime.MinValue;
            m_DaysBackLimit = 0;
            m_bFirst = true;
            isInitialized = true;
        }

        /// <summary>
        /// Performs indicator calculation.
        /// This method is triggered on both: historical and realtime bars.
        /// </summary>
        protected override void OnCalculate()
        {
            PerformMyDayLines();
        }

        /// <summary>
        /// Does most of the work required to calculate the day lines.
        /// </summary>
        public void PerformMyDayLines()
        {
            // At the first bar of a day, the day before becomes yesterday and this bar's open today's open; the
            // running high, low and close of the day are kept in the 2DaysAgo fields until the day ends.
            barTime = Bars.GetTime(ProcessingBarIndex);
            if (ProcessingBarIndex == 0 || barTime.Date != m_CurrentBar.Date)
            {
                if (ProcessingBarIndex > 0)
                {
                    m_yesterdaysHigh = m_2DaysAgoHigh;
                    m_yesterdaysLow = m_2DaysAgoLow;
                    m_yesterdaysClose = m_2DaysAgoClose;
                    m_DaysBackLimit++;
                }
                m_bFirst = ProcessingBarIndex == 0;
                m_CurrentBar = barTime;
                m_todaysOpen = Open[0];
                m_2DaysAgoHigh = High[0];
                m_2DaysAgoLow = Low[0];
            }
            m_2DaysAgoHigh = Math.Max(m_2DaysAgoHigh, High[0]);
            m_2DaysAgoLow = Math.Min(m_2DaysAgoLow, Low[0]);
            m_2DaysAgoClose = Close[0];
            SetTodaysOpen(m_todaysOpen);
            // Yesterday is known from the second day on.
            if (m_DaysBackLimit == 0)
                return;
            SetYesterdaysHigh(m_yesterdaysHigh);
            SetYesterdaysLow(m_yesterdaysLow);
            SetYesterdaysClose(m_yesterdaysClose);
        }

        private void SetYesterdaysHigh(double a)
        {
            ds_PriorHigh.Set(a);
            SetOutput(0, ShowYesterdaysHigh, a);
        }

        private void SetYesterdaysLow(double a)
        {
            ds_PriorLow.Set(a);
            SetOutput(1, ShowYesterdaysLow, a);
        }

        private void SetYesterdaysClose(double a)
        {
            ds_PriorClose.Set(a);
            SetOutput(2, ShowYesterdaysClose, a);
        }

        private void SetTodaysOpen(double a)
        {
            ds_TodaysOpen.Set(a);
            SetOutput(3, ShowTodaysOpen, a);
        }

        /// <summary>
        /// Returns today's open value for the requested bar..
        /// </summary>
        /// <param name="barsAgo">bars back the instrument's current time</param>
        /// <returns>price value</returns>
        public double GetTodaysOpen(int barsAgo)
        {
            return ds_TodaysOpen[barsAgo];
        }

        /// <summary>
        /// Sets the line of the shown value of the given place (yesterday's high, low, close, today's open):
        /// only the shown values have outputs, in that order.
        /// </summary>
        private void SetOutput(int place, bool shown, double value)
        {
            if (!shown)
                return;
            bool[] shows = { ShowYesterdaysHigh, ShowYesterdaysLow, ShowYesterdaysClose, ShowTodaysOpen };
            int index = 0;
            for (int i = 0; i < place; i++)
                if (shows[i]) index++;
            Outputs[index].Set(value);
        }

        /// <summary>
        /// Returns yesterday's high price for the requested bar.
        /// </summary>
        /// <param name="barsAgo">bars back the instrument's current time</param>
        /// <returns>price value</returns>
        public double GetPriorHigh(int barsAgo)
        {
            return ds_PriorHigh[barsAgo];
        }

        /// <summary>
        /// Returns yesterday's low price for the requested bar.
        /// </summary>
        /// <param name="barsAgo">bars back the instrument's current time</param>
        /// <returns>price value</returns>
        public double GetPriorLow(int barsAgo)
        {
            return ds_PriorLow[barsAgo];
        }

        /// <summary>
        /// Returns prior day's close price for the requested bar.
        /// </summary>
        /// <param name="barsAgo">bars back the instrument's current time</param>
        /// <returns>price value</returns>
        public double GetPriorClose(int barsAgo)
        {
            return ds_PriorClose[barsAgo];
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
