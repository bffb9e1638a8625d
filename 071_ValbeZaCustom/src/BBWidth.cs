/*
 * Computes the Bollinger bandwidth, the gap between the upper and lower band relative to the
 * middle band, plus a threshold series that scores GetValue at successive indexes against each
 * other. OnCalculate passes each bar to PerformBollBandWidth. That method updates a Bollinger
 * indicator built from StdDeviation and Periods and writes the bandwidth to Outputs[0] on every
 * bar. From bar Periods on, it also writes the threshold to Outputs[1], with Base choosing the
 * scoring rule and Average setting how many steps are scored. MiddleRange centers the chart from
 * the bandwidth series' extremes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    [Description("Bollinger BandWidth is an important indicator that is derived from John Bollinger's original Bollinger Bands indicator. BandWidth measures the percentage difference between the upper band and the lower band. The Bollinger BandWidth equation can be constructed in the following way: BandWidth = ((Upper Band - Lower Band) / Middle Band) * 1000. BandWidth decreases as Bollinger Bands narrow and increases as Bollinger Bands widen. Because Bollinger Bands are based on the standard deviation, falling BandWidth reflects decreasing volatility and rising BandWidth reflects increasing volatility. Bollinger Bands consist of a middle band with two outer bands. The middle band is a simple moving average usually set at 20 periods. The outer bands are usually set 2 standard deviations above and below the middle band. Settings can be adjusted to suit the characteristics of particular securities or trading styles.")]
    public partial class BBWidth : Indicator
    {
        #region Private Members
        private double deviation;
        private int periodCount;
        private int averageCount;
        private double bandWidth;
        protected bool isExternal;
        protected bool isInitialized;
        #endregion

        #region Private Methods
        protected override void OnInit()
        {
            // BollBandWidth and Threshold read Outputs[0] and Outputs[1], so these two Adds must
            // keep this order.
            Add(new OutputDescriptor(Color.Blue, "BollBandWidth"));
            Add(new OutputDescriptor(Color.Red, "Threshold"));
            IsOverlay = false;
        }
        protected override void OnCalculate()
        {
            this.PerformBollBandWidth();
        }
        /// <summary>
        /// Main function for Bollinger BandWidth indicator
        /// </summary>
        public void PerformBollBandWidth()
        {
            // Loads the Bollinger Bands indicator with the Period and StdDeviation and stores it on an instance of class BBWidth
            this.BBands().Update();

            // Checks which unit to use
            switch (this.Divider)
            {
                // Divider 1 gives the plain ratio; 1000 and any other value scale it by 1000. For
                // example, upper 105, lower 95 and middle 100 give 10 / 100 = 0.1, or 100 with the
                // scale.
                case 1000:
                    this.bandWidth = (this.BBands().Upper[0] - this.BBands().Lower[0]) / this.BBands().Middle[0] * 1000.0;
                    break;
                case 1:
                    this.bandWidth = (this.BBands().Upper[0] - this.BBands().Lower[0]) / this.BBands().Middle[0];
                    break;
                default:
                    this.bandWidth = (this.BBands().Upper[0] - this.BBands().Lower[0]) / this.BBands().Middle[0] * 1000.0;
                    break;
            }
            if (this.ProcessingBarIndex == 0 && !this.isInitialized && this.isExternal)
                this.Outputs[0].Set(0.0);
            // Buffer for the Bandwidth
            this.Outputs[0].Set(this.bandWidth);
            // Buffer for the threshold
            if (this.ProcessingBarIndex < this.Periods)
                return;
            // halfAverage is Average less half of it, rounded down: Average 20 gives 10 and
            // Average 5 gives floor(2.5) = 2. Average 1 gives 0, so the check below returns
            // without writing a threshold.
            double halfAverage = Math.Floor(this.Average - this.Average / 2.0);
            if (halfAverage < 1.0)
                return;
            // If Base holds none of the three cases, the threshold is written as 0.
            double threshold = 0.0;
            switch (this.Base)
            {
                // Each step adds 1 when GetValue(index) is above GetValue(index + 1), -1 when
                // below and 0 when equal. Dividing by halfAverage keeps the result between -1 and
                // 1; for example, four steps scored 1, 1, -1 and 0 give 1 / 4 = 0.25.
                case Base.Average:
                    foreach (int index in Enumerable.Range(0, (int)halfAverage))
                        threshold += this.GetValue(index) != this.GetValue(index + 1) ? (this.GetValue(index) >= this.GetValue(index + 1) ? 1.0 : -1.0) : 0.0;
                    threshold /= halfAverage;
                    break;
                // Each step adds 1 when GetValue(index) is below GetValue(index + 1) and -1
                // otherwise, equal values included; the sum is not divided, so it ranges from
                // -halfAverage to halfAverage.
                case Base.Shrink:
                    foreach (int index in Enumerable.Range(0, (int)halfAverage))
                        threshold += this.GetValue(index) - this.GetValue(index + 1) < 0.0 ? 1.0 : -1.0;
                    break;
                // The mirror of Shrink: 1 when GetValue(index) is above GetValue(index + 1) and -1
                // otherwise, again undivided.
                case Base.Striding:
                    foreach (int index in Enumerable.Range(0, (int)halfAverage))
                        threshold += this.GetValue(index) - this.GetValue(index + 1) > 0.0 ? 1.0 : -1.0;
                    break;
            }
            this.Outputs[1].Set(threshold);
        }

        /// <summary>
        /// The Bollinger Bands over Periods bars at StdDeviation deviations.
        /// </summary>
        private Bollinger BBands()
        {
            // Called several times per bar, each time passing the current StdDeviation and Periods
            // to the Bollinger factory.
            return this.Bollinger(this.StdDeviation, this.Periods);
        }

        /// <summary>
        /// Funciton to return the value stored at BollBandWidth buffer
        /// </summary>
        /// <param name="barsAgo">Bar for the value</param>
        /// <returns>double value at the BarAgo position in the BollBandWidth buffer</returns>
        public double GetBollBandWidth(int barsAgo)
        {
            return this.BollBandWidth[barsAgo];
        }

        /// <summary>
        /// Funciton to return the value stored at Threshold buffer
        /// </summary>
        /// <param name="barsAgo">Bar for the value</param>
        /// <returns>double value at the BarAgo position in the Threshold buffer</returns>
        public double GetThreshold(int barsAgo)
        {
            return this.Threshold[barsAgo];
        }

        /// <summary>
        /// Requests 20 bars of history whatever Periods and Average are.
        /// </summary>
        protected override int GetRequiredBarsCount()
        {
            return 20;
        }

        #endregion
        #region Properties

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries BollBandWidth
        {
            get
            {
                return Outputs[0];
            }
        }

        [XmlIgnore()]
        [Browsable(false)]
        public DataSeries Threshold
        {
            get
            {
                return Outputs[1];
            }
        }

        #region Input Parameters
        [InputParameter]
        public double StdDeviation { get; set; }

        /// <summary>
        /// Also sets how many leading bars get a bandwidth but no threshold.
        /// </summary>
        [InputParameter]
        public int Periods { get; set; }

        [InputParameter]
        public int Average { get; set; }

        /// <summary>
        /// Compared exactly against 1 and 1000 in PerformBollBandWidth; only 1 turns off the 1000
        /// scale.
        /// </summary>
        [InputParameter]
        public double Divider { get; set; }

        [InputParameter]
        [Description("Average, Shrink or Striding: how the threshold counts the bandwidth's steps")]
        public Base Base { get; set; }
        #endregion

        #region Plotting Properties
        [Browsable(false)]
        [XmlIgnore()]
        public override double MiddleRange
        {
            get
            {
                // Centers the scale between the bandwidth series' highest and lowest values, each
                // rounded to the instrument's tick size first; for example, extremes of 120 and 80
                // already on ticks give 100.
                return (this.Bars.Instrument.Round2TickSize(Outputs[0].Max()) + this.Bars.Instrument.Round2TickSize(Outputs[0].Min())) / 2;
            }
        }

        #endregion
        #endregion
    }
}

#region ValbeZa Object Initiation [WARNING - this code is customly created. do not modify this code else it will cause ValbeZa to crash when loading the UserCode]
namespace ValbeZa.Custom
{
    public partial class BBWidth
    {
        #region Skeleton
        public BBWidth()
        {
        }
        #endregion
    }
}

#endregion
