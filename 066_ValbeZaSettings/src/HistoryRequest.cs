/*
 * Holds a datafeed history request in a form XmlSerializer can write, so it can be kept in
 * settings and rebuilt later. The constructor that takes a DatafeedHistoryRequest copies its
 * symbol, time frame, counts, dates and bar type into the fields. GetDatafeedHistoryRequest turns
 * these values back into a request and looks the instrument up by symbol through the core's
 * instrument manager. Periodicity and PeriodicityValue are marked obsolete in favour of TimeFrame
 * but are still serialized.
 */
namespace ValbeZa.Settings
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ValbeZa.Plugins;

    [Serializable]
    public class HistoryRequest
    {
        private TimeFrame timeFrame;
        private string symbol;
        private DatafeedHistoryPeriodicity periodicity;
        private int periodicityValue;
        private int barsCount;
        private int bakBarsCount;
        private int daysBack;
        private DateTime startDate;
        private DateTime toDate;
        private string barType;

        [XmlAttribute]
        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        /// <summary>
        /// The copy constructor fills this from the source time frame, but
        /// GetDatafeedHistoryRequest never reads it, so only TimeFrame sets the periodicity of a
        /// rebuilt request. Because of DefaultValue, XmlSerializer leaves the attribute out when
        /// the value is Tick.
        /// </summary>
        [Obsolete("use TimeFrame instead")]
        [XmlAttribute]
        [DefaultValue(DatafeedHistoryPeriodicity.Tick)]
        public DatafeedHistoryPeriodicity Periodicity
        {
            get { return periodicity; }
            set { periodicity = value; }
        }

        /// <summary>
        /// With DefaultValue(0), XmlSerializer writes this attribute only when the value is not 0.
        /// </summary>
        [DefaultValue(0)]
        [XmlAttribute]
        [Obsolete("use TimeFrame instead")]
        public int PeriodicityValue
        {
            get { return periodicityValue; }
            set { periodicityValue = value; }
        }

        /// <summary>
        /// Written as a child element rather than an attribute because it holds an object, not a
        /// simple value.
        /// </summary>
        [XmlElement]
        public TimeFrame TimeFrame
        {
            get { return timeFrame; }
            set { timeFrame = value; }
        }

        [XmlAttribute]
        public int BarsCount
        {
            get { return barsCount; }
            set { barsCount = value; }
        }

        [XmlAttribute]
        public int BakBarsCount
        {
            get { return bakBarsCount; }
            set { bakBarsCount = value; }
        }

        [XmlAttribute]
        public int DaysBack
        {
            get { return daysBack; }
            set { daysBack = value; }
        }

        [XmlAttribute]
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        [XmlAttribute]
        public DateTime ToDate
        {
            get { return toDate; }
            set { toDate = value; }
        }

        [XmlAttribute]
        public string BarType
        {
            get { return barType; }
            set { barType = value; }
        }

        public HistoryRequest()
        {
            
        }

        /// <summary>
        /// A null Instrument gives a null Symbol. A null TimeFrame gives Tick and 0 for the
        /// obsolete periodicity pair and leaves TimeFrame null.
        /// </summary>
        public HistoryRequest(DatafeedHistoryRequest request)
        {
            symbol = request.Instrument?.Symbol;
            periodicity = request.TimeFrame?.Periodicity ?? DatafeedHistoryPeriodicity.Tick;
            periodicityValue = request.TimeFrame?.PeriodicityValue ?? 0;
            barsCount = request.BarsCount;
            daysBack = request.DaysBack;
            startDate = request.FromDate;
            toDate = request.ToDate;
            barType = request.BarType;
            // The 'as' cast leaves TimeFrame null when the source time frame is not the concrete
            // TimeFrame type, even though the periodicity pair above was copied from it.
            timeFrame = request.TimeFrame as TimeFrame;
        }

        /// <summary>
        /// Builds a new request for the given core. A null Symbol gives a null Instrument without a
        /// lookup. For example, with BarsCount 0 and DaysBack 5 the request gets SetDaysBack(5,
        /// ToDate), and StartDate is not used.
        /// </summary>
        public DatafeedHistoryRequest GetDatafeedHistoryRequest(ICore core)
        {
            var request = new DatafeedHistoryRequest(core) {
                Instrument = Symbol == null ? null : core.InstrumentManager.GetInstrument(Symbol),
                BarType = BarType,
                TimeFrame = TimeFrame
            };

            // The range is set the way it was stored: by bars count, by days back or by dates.
            if (BarsCount > 0)
                request.SetBarsCount(BarsCount, ToDate);
            else if (DaysBack > 0)
                request.SetDaysBack(DaysBack, ToDate);
            else
                request.SetDateRange(StartDate, ToDate);

            return request;
        }
    }
}
