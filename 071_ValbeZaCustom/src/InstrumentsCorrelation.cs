using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using System;
using System.Linq;
using System.Collections.Generic;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Version: 1.0
    /// 
    /// IndicatorBase that Displays correlation between Bars's serie (Open or Hight or Low or Close, etc) 
    /// of some Instrument in the Chart and corresponding serie of another Instrument
    /// 
    /// </summary>
    /// 
    [Description("Displays correlation between Bars's serie (Open or Hight or Low or Close, etc) of some Instrument in the Chart and corresponding serie of another Instrument")]
    public partial class InstrumentsCorrelation : Indicator, IApiDataCombine, IDelayedOutputIndicator 
    {
        #region Private Members
        /// <summary>
        /// Holds the secondary instrument's values keyed by bar time so bars can be matched by
        /// timestamp.
        /// </summary>
        private readonly Dictionary<DateTime, double> secondaryValuesByTime = new Dictionary<DateTime, double>();
        private readonly List<double> primaryValues = new List<double>();
        private readonly List<double> secondaryValues = new List<double>();
        private readonly List<double> primaryReturns = new List<double>();
        private readonly List<double> secondaryReturns = new List<double>();
        private readonly List<double> correlationValues = new List<double>();

        private int sampleCount = 0;
        private long timeTolerance;
        private int lastBarIndex;
        private bool dataReady;
        private (int, int) lastIndexes;
        private double correlation;
#if UNRESOLVED_API // BarsMatcher stands nowhere
        private BarsMatcher barsMatcher;
#endif
        private TimeSpan primaryInterval;
        private TimeSpan secondaryInterval;
        private bool? secondaryAvailable;
        private IInstrument resolvedInstrument;


        #region IPlugin Happenings

        private readonly object loadLock = new object();
        private EventHandler loadHandler;
        public event EventHandler Load
        {
            add
            {
                lock (this.loadLock)
                {
                    this.loadHandler += value;
                }
            }
            remove
            {
                lock (this.loadLock)
                {
                    this.loadHandler -= value;
                }
            }
        }
        #endregion

        #endregion

        #region Private Methods

        #region OnBarsRequirements
        /// <summary>
        /// Requests the secondary instrument's bars over the same date range as the chart, with
        /// period Id 1 and value 1. Nothing is requested when no secondary instrument is set.
        /// </summary>
        protected override void OnBarsRequirements()
        {
            if (this.SecondaryInstrument == null)
                return;
#if UNRESOLVED_API // IBarsRequest, BarsRequestFactory, BarsPeriod and RequestBars stand nowhere: the one-minute bars are added through Add
            // A null LookBackPeriods means the request is limited only by FromDate and ToDate.
            Plugins.IBarsRequest barsRequest = Plugins.BarsRequestFactory.CreateBarsRequest();
            barsRequest.Instrument = this.SecondaryInstrument;
            DateTime? fromDate = new DateTime?(this.Bars.From);
            barsRequest.FromDate = fromDate;
            DateTime? toDate = new DateTime?(this.Bars.To);
            barsRequest.ToDate = toDate;
            BarsPeriod barsPeriod = new BarsPeriod();
            barsPeriod.Id = 1;
            barsPeriod.Value = 1;
            barsRequest.BarsPeriod = barsPeriod;
            int? lookBackPeriods = new int?();
            barsRequest.LookBackPeriods = lookBackPeriods;
            this.RequestBars(barsRequest);
#else
            this.Add(this.SecondaryInstrument, SecondaryTimeFrame);
#endif
        }
        #endregion


        #region OnInit
        protected override void OnInit()
        {
            // Set IsOverLayed
            this.IsOverlay = true;

            // Add Plot for the Indicator
            this.Add(new OutputDescriptor(new Pen(Color.Red, 1), OutputSerieDrawStyle.Line, "SMA, period 20, red"));

            // Add Lines for the Indicator - zero and middle lines 
            this.Add(new LevelLine(new Pen(Color.Yellow, 1), -1, "Zero Line"));
            this.Add(new LevelLine(new Pen(Color.Green, 1), 1, "Middle Line"));

            // With no secondary instrument, the -6060 id, or the chart's own instrument, the chart
            // instrument is used. OnCalculate then returns early because the ids match, so nothing
            // is plotted.
            if (this.SecondaryInstrument == null || this.SecondaryInstrument.Id == -6060 || this.SecondaryInstrument.Id == this.Bars.Instrument.Id)
            {
                this.SecondaryInstrument = this.Bars.Instrument;
            }
            else
            {
                // Day-based and non-time bar types leave the secondary instrument unchanged. Only
                // intraday types with the same type as the chart go on to compare bar lengths.
#if UNRESOLVED_API // BarsPeriodType, IInstrument.BarsPeriod and Bars.BarsPeriod stand nowhere: the time frames' periodicities are compared
                switch (this.SecondaryInstrument.BarsPeriodType)
                {
                    case BarsPeriodType.Day:
                    case BarsPeriodType.Week:
                    case BarsPeriodType.Month:
                    case BarsPeriodType.Quarter:
                    case BarsPeriodType.HalfYear:
                    case BarsPeriodType.Year:
                    case BarsPeriodType.Speed:
                    case BarsPeriodType.Tick:
                    case BarsPeriodType.Range:
                    case BarsPeriodType.Volume:
                    case BarsPeriodType.Renko:
                    case BarsPeriodType.Line:
                    case BarsPeriodType.INO_P_and_F:
                    case BarsPeriodType.INO_RangeBar:
                    case BarsPeriodType.INO_TickBar:
                    case BarsPeriodType.INO_MSFT:
                        break;
                    default:
                        if (this.SecondaryInstrument.BarsPeriodType == this.Bars.BarsPeriod.Type)
                        {
                            TimeSpan? primarySpan = new TimeSpan?(this.Bars.BarsPeriod.GetTimeSpan());
                            TimeSpan? secondarySpan = new TimeSpan?(this.SecondaryInstrument.BarsPeriod.GetTimeSpan());
#else
                switch (SecondaryTimeFrame.Periodicity)
                {
                    case DatafeedHistoryPeriodicity.Day:
                    case DatafeedHistoryPeriodicity.Week:
                    case DatafeedHistoryPeriodicity.Month:
                    case DatafeedHistoryPeriodicity.Quarter:
                    case DatafeedHistoryPeriodicity.Year:
                    case DatafeedHistoryPeriodicity.Tick:
                    case DatafeedHistoryPeriodicity.Range:
                    case DatafeedHistoryPeriodicity.Volume:
                        break;
                    default:
                        if (SecondaryTimeFrame.Periodicity == this.Bars.TimeFrame.Periodicity)
                        {
                            TimeSpan? primarySpan = new TimeSpan?(GetTimeSpan(this.Bars.TimeFrame));
                            TimeSpan? secondarySpan = new TimeSpan?(GetTimeSpan(SecondaryTimeFrame));
#endif
                            // A secondary timeframe finer than the chart's falls back to the chart
                            // instrument. For example, 15-minute chart bars against a 5-minute
                            // secondary do so.
                            if (primarySpan > secondarySpan)
                            {
                                this.SecondaryInstrument = this.Bars.Instrument;
                                break;
                            }
                        }
                        break;
                }
            }
        }
        #endregion


        #region OnCalculate
        protected override void OnCalculate()
        {
            // Correlating an instrument with itself is skipped, which also covers the fallbacks
            // chosen in OnInit.
            if (this.SecondaryInstrument == null || this.SecondaryInstrument.Id == this.Bars.Instrument.Id)
                return;
            IMultiBarsItem primaryItem;
            IMultiBarsItem secondaryItem;
            if (!this.TryGetBarsItems(out primaryItem, out secondaryItem))
                return;
            if (!this.UpdateSeries(primaryItem, secondaryItem))
                return;
            if (this.DelayedOutput)
            {
                this.OutputDelayedValue();
            }
            else
            {
                this.OutputDescriptors[0].OutputSerieDrawStyle = OutputSerieDrawStyle.Line;
                this.IsShowPriceMarkers = false;
                // With no samples yet, nothing is set, so the average below never divides by zero.
                if (this.sampleCount == 0)
                    return;
                double sum = 0.0;
                foreach (int index in Enumerable.Range(0, this.sampleCount))
                    sum += this.primaryValues[index];
                double average = sum / this.sampleCount;
                // Values outside -1 to 1 cannot be a correlation, so they are logged and not
                // plotted.
                if (average >= -1.0 && average <= 1.0)
                    this.Outputs[0].Set(average);
                else
                    this.Log("Value: " + string.Format("{0:F10}", average) + " has been skipped", InfoLogLevel.Error);
            }
        }
        #endregion

        /// <summary>
        /// The secondary instrument's bars: one minute each.
        /// </summary>
        private static readonly ITimeFrame SecondaryTimeFrame = new ValbeZa.Plugins.TimeFrame(DatafeedHistoryPeriodicity.Minute, 1);

        /// <summary>
        /// The length of an intraday time frame's bar.
        /// </summary>
        private static TimeSpan GetTimeSpan(ITimeFrame timeFrame)
        {
            switch (timeFrame.Periodicity)
            {
                case DatafeedHistoryPeriodicity.Second:
                    return TimeSpan.FromSeconds(timeFrame.PeriodicityValue);
                case DatafeedHistoryPeriodicity.Hour:
                    return TimeSpan.FromHours(timeFrame.PeriodicityValue);
                default:
                    return TimeSpan.FromMinutes(timeFrame.PeriodicityValue);
            }
        }

        /// <summary>
        /// The chart's bars and the secondary instrument's bars; false while either is missing.
        /// </summary>
        private bool TryGetBarsItems(out IMultiBarsItem primaryItem, out IMultiBarsItem secondaryItem)
        {
            primaryItem = this.MultiBars.MainBarsItem;
            secondaryItem = this.MultiBars.IsBarsExists(this.SecondaryInstrument, SecondaryTimeFrame)
                ? this.MultiBars.GetBarsItem(this.SecondaryInstrument, SecondaryTimeFrame)
                : null;
            return primaryItem != null && secondaryItem != null && primaryItem.Bars != null && secondaryItem.Bars != null;
        }

        /// <summary>
        /// Takes the last Period closes of both instruments at the same times (the secondary's
        /// bar at or before each primary bar) and computes their correlation; false while fewer
        /// than two samples match.
        /// </summary>
        private bool UpdateSeries(IMultiBarsItem primaryItem, IMultiBarsItem secondaryItem)
        {
            IBars primaryBars = primaryItem.Bars;
            IBars secondaryBars = secondaryItem.Bars;
            this.primaryValues.Clear();
            this.secondaryValues.Clear();
            int lastIndex = this.ProcessingBarIndex;
            for (int index = Math.Max(0, lastIndex - this.Period + 1); index <= lastIndex; index++)
            {
                int secondaryIndex = secondaryBars.GetBarIndex(secondaryBars.FitDateTimeToTimeFrame(primaryBars.GetTime(index)));
                if (secondaryIndex < 0 || secondaryIndex >= secondaryBars.Count)
                    continue;
                this.primaryValues.Add(primaryBars.GetClose(index));
                this.secondaryValues.Add(secondaryBars.GetClose(secondaryIndex));
            }
            this.sampleCount = this.primaryValues.Count;
            if (this.sampleCount < 2)
                return false;
            this.CalculateCorrelation(this.primaryValues.Average(), this.secondaryValues.Average());
            if (!this.dataReady)
            {
                this.dataReady = true;
                EventHandler handler = this.loadHandler;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
            return true;
        }

        /// <summary>
        /// True once both instruments' bars are in and the first correlation is computed (Load
        /// is raised then): from then on the correlation is put out.
        /// </summary>
        private bool DelayedOutput
        {
            get { return this.dataReady; }
        }

        private void OutputDelayedValue()
        {
            this.ApplyCorrelation();
        }

        /// <summary>
        /// A correlation of exactly 0.0 leaves the previous plot value unchanged.
        /// </summary>
        private void ApplyCorrelation()
        {
            if (this.correlation == 0.0)
                return;
            this.Outputs[0].Set(this.correlation);
        }

        /// <summary>
        /// Needs at least two samples, because sampleCount - 1 divides the variances. Both value
        /// lists must hold at least sampleCount entries.
        /// </summary>
        private void CalculateCorrelation(double primaryMean, double secondaryMean)
        {
            double sumPrimary = 0.0;
            double sumSecondary = 0.0;
            double sumPrimarySquares = 0.0;
            double sumSecondarySquares = 0.0;
            double sumProducts = 0.0;
            double covariance = 0.0;
            double lastCovariance = 0.0;
            double primaryDeviation = 0.0;
            double secondaryDeviation = 0.0;
            foreach (int index in Enumerable.Range(0, this.sampleCount))
            {
                double primary = this.primaryValues[index];
                double secondary = this.secondaryValues[index];
                sumPrimary += primary;
                sumSecondary += secondary;
                sumPrimarySquares += primary * primary;
                sumSecondarySquares += secondary * secondary;
                sumProducts += primary * secondary;
                primaryDeviation += (primary - primaryMean) * (primary - primaryMean);
                secondaryDeviation += (secondary - secondaryMean) * (secondary - secondaryMean);
                double latestPrimary = this.primaryValues[this.primaryValues.Count - 1];
                double latestSecondary = this.secondaryValues[this.secondaryValues.Count - 1];
                covariance += (primary - primaryMean) * (secondary - secondaryMean);
                lastCovariance += (latestPrimary - primaryMean) * (latestSecondary - secondaryMean);
            }
            // Pearson's r from raw sums: (n*Σxy - Σx*Σy) / sqrt((n*Σx² - (Σx)²) * (n*Σy² -
            // (Σy)²)).
            double numerator = this.sampleCount * sumProducts - sumPrimary * sumSecondary;
            double denominatorSquared = (this.sampleCount * sumPrimarySquares - sumPrimary * sumPrimary) * (this.sampleCount * sumSecondarySquares - sumSecondary * sumSecondary);
            // Abs keeps the square root defined when rounding makes the product slightly negative.
            double denominator = Math.Pow(Math.Abs(denominatorSquared), 0.5);
            double pearson = numerator / denominator;
            double primaryVariance = primaryDeviation / (this.sampleCount - 1);
            double primaryStdDev = Math.Pow(primaryVariance, 0.5);
            double primaryStdDevCopy = primaryStdDev;
            // With both terms equal this is stdDev*sqrt(2), so each weight below reduces to
            // pearson/sqrt(2), about 0.707*pearson.
            double primaryNorm = Math.Pow(primaryStdDev * primaryStdDev + primaryStdDevCopy * primaryStdDevCopy, 0.5);
            double primaryWeight = pearson * primaryStdDevCopy / primaryNorm;
            double secondaryVariance = secondaryDeviation / (this.sampleCount - 1);
            double secondaryStdDev = Math.Pow(secondaryVariance, 0.5);
            double secondaryStdDevCopy = secondaryStdDev;
            double secondaryNorm = Math.Pow(secondaryStdDev * secondaryStdDev + secondaryStdDevCopy * secondaryStdDevCopy, 0.5);
            double secondaryWeight = pearson * secondaryStdDevCopy / secondaryNorm;
            double sampleCorrelation = covariance / (this.sampleCount * primaryStdDev * secondaryStdDev);
            double lastPrimary = this.primaryValues[this.primaryValues.Count - 1];
            double lastSecondary = this.secondaryValues[this.secondaryValues.Count - 1];
            double lastCorrelation = lastCovariance / (Math.Pow((lastPrimary - primaryMean) * (lastPrimary - primaryMean) + (this.sampleCount - 1) * primaryVariance, 0.5) * Math.Pow((lastSecondary - secondaryMean) * (lastSecondary - secondaryMean) + (this.sampleCount - 1) * secondaryVariance, 0.5));
            // The 0.005 in the denominator keeps the division finite when the weight product is
            // zero.
            this.correlation = this.NormalizeCorrelation(sampleCorrelation - lastCorrelation * primaryWeight * secondaryWeight / (0.005 + Math.Abs(primaryWeight * secondaryWeight)));
        }

        /// <summary>
        /// Always returns either -1.0 or 1.0, never an in-between value.
        /// </summary>
        private double NormalizeCorrelation(double value)
        {
            double scaled = value * Math.Sqrt(1.0 - value * value);
            // 1.57079632679489 is π/2. Inputs within 0.00001 of ±1 skip the Atan and use the value
            // itself.
            double distance = Math.Abs(Math.Abs(value - 1.0) < 0.00001 || Math.Abs(value + 1.0) < 0.00001 ? value : (value > 0.0 ? Math.Atan(scaled / value) : Math.PI - Math.Atan(scaled / value)) - 1.57079632679489);
            return distance > 0.00001 && distance < 5.0 && this.Bars.GetClose(this.Bars.Count - 1) * SecondaryTimeFrame.PeriodicityValue < 10.0 ? -1.0 : 1.0;
        }

        protected override string FormatPriceCore(double price, double max, double min, FormatPriceType type)
        {
            // Outside the -1 to 1 range, the price scale label shows the instrument's price per
            // tick instead of the formatted price.
            return this.correlation >= -1.0 && this.Outputs[0][0] <= 1.0 && this.Outputs[0][0] >= -1.0 ? base.FormatPriceCore(price, max, min, type) : (this.Bars.Instrument.TickSize * this.Bars.Instrument.PointValue).ToString();
        }

        #endregion

        #region Properties

        #region Input Parameters
        [Editor(typeof(InstrumentTypeGuiEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [XmlIgnore]
        [TypeConverter(typeof(InstrumentConverter))]
        [InputParameter]
        [Description("SecondaryInstrument")]
        [Browsable(true)]
        public IInstrument SecondaryInstrument { get; set; }

        
        [Browsable(false)]
        [Clonable(AllowAutoClone = false)]
        [XmlElement("SecondaryInstrument")]
        public InstrumentState XmlSecondaryInstrument
        {
            get
            {
                return this.SecondaryInstrument != null ? this.SecondaryInstrument.InstrumentState : null;

            }
            set
            {
                // The instrument is rebuilt from the saved state when the settings load.
                this.SecondaryInstrument = value != null ? InstrumentState.CreateInstrument(value, this.Core) : null;
            }
        }
        
        #endregion
        
        [InputParameter]
        [Description("Period")]
        public int Period { get; set; }


        #endregion
    }
}

#region ValbeZa Object Initiation [WARNING - this code is customly created. do not modify this code else it will cause ValbeZa to crash when loading the UserCode]
namespace ValbeZa.Custom
{
    public partial class InstrumentsCorrelation
    {
        #region Skeleton
        public InstrumentsCorrelation()
        {
        }
        #endregion
    }
}

#endregion
