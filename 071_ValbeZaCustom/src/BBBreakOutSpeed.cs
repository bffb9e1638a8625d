/*
 * Rates each bar's Bollinger bandwidth by where it sits between the lowest and highest bandwidth
 * of the last BandsPeriod bars, and writes the result to four bar-chart output series. OnCalculate
 * passes every bar to PerformBollBreakOutSpeed. That method reads the bandwidth from a BBWidth
 * built with BandsDeviation and BandsPeriod, and takes its extremes through MAX and MIN. The
 * private setters write only the current bar, while the public getters and GetMarketSpeed can read
 * back any earlier bar.
 */
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using System;

namespace ValbeZa.Custom
{
    [Description("Shows how fast the Bollinger Bands are expanding or collapsing")]
    public partial class BBBreakOutSpeed : Indicator
    {
        #region Private Members
        private int entrySignal;
        private double speedFactor;
        private int exitSignal;
        protected bool isExternal;
        protected bool isInitialized;
        #endregion

        #region Private Methods
        protected override void OnInit()
        {
            // This descriptor becomes Outputs[0] and the next three become Outputs[1] to [3], the
            // indexes the Buffer properties read, so reordering these calls changes what each
            // property returns.
            Add(new OutputDescriptor(Color.Green, OutputSerieDrawStyle.Bar, "EntrySignal"));
            Add(new OutputDescriptor(Color.Lime, OutputSerieDrawStyle.Bar, "PositiveSpeed"));
            Add(new OutputDescriptor(Color.Red, OutputSerieDrawStyle.Bar, "ExitSignal"));
            Add(new OutputDescriptor(Color.Orange, OutputSerieDrawStyle.Line, "NegativeSpeed"));
            IsOverlay = false;
        }
        protected override void OnCalculate()
        {
            this.PerformBollBreakOutSpeed();
        }


        /// <summary>
        /// Main function for the indicator, where all values of the indicator are calculated.
        /// </summary>
        public void PerformBollBreakOutSpeed()
        {
            // Bars before BandsPeriod get no values, which leaves the MAX and MIN windows below a
            // full BandsPeriod of history.
            if (this.ProcessingBarIndex < this.BandsPeriod)
                return;
            // Speed is the current bandwidth's place in its recent range, 0 at the window's lowest
            // and 1 at its highest; for example, bandwidth 30 with a low of 20 and a high of 40
            // gives (30 - 20) / (40 - 20) = 0.5.
            double speed = (this.GetBandWidthIndicator().BollBandWidth[0] - this.GetBandWidthExtreme(BandWidth.Lower, this.BandsPeriod)) / (this.GetBandWidthExtreme(BandWidth.Upper, this.BandsPeriod) - this.GetBandWidthExtreme(BandWidth.Lower, this.BandsPeriod));
            // Below 0.05, the bottom five percent of the range, all four series are first set to
            // 0; otherwise only PositiveSpeed is set here.
            if (speed < 0.05)
            {
                this.SetEntrySignal(0.0);
                this.SetPositiveSpeed(0.0);
                this.SetExitSignal(0.0);
                this.SetNegativeSpeed(0.0);
            }
            else
                this.SetPositiveSpeed(speed);
            // Whichever branch ran, these three writes follow, so the entry, exit and negative
            // series end the bar with these values.
            this.SetEntrySignal(this.entrySignal);
            this.SetExitSignal(this.exitSignal);
            this.SetNegativeSpeed(speed);
        }

        /// <summary>
        /// PerformBollBreakOutSpeed reaches this once directly and three more times through
        /// GetBandWidthExtreme, each time with the same BandsDeviation and BandsPeriod.
        /// </summary>
        private BBWidth GetBandWidthIndicator()
        {
            return this.BBWidth(this.BandsDeviation, this.BandsPeriod);
        }

        /// <summary>
        /// Upper gives the highest BollBandWidth over the last period bars, and any other value
        /// gives the lowest, both read at the current bar.
        /// </summary>
        private double GetBandWidthExtreme(BandWidth extreme, int period)
        {
            DataSeries bandWidth = this.GetBandWidthIndicator().BollBandWidth;
            return extreme == BandWidth.Upper ? this.MAX(bandWidth, period)[0] : this.MIN(bandWidth, period)[0];
        }

        private void SetEntrySignal(double a)
        {
            this.BandWidthEntrySignalBuffer[0] = a;
        }

        private void SetPositiveSpeed(double a)
        {
            this.BandWidthPositiveSpeedBuffer[0] = a;
        }

        private void SetExitSignal(double a)
        {
            this.BandWidthExitSignalBuffer[0] = a;
        }

        private void SetNegativeSpeed(double a)
        {
            this.BandWidthNegativeSpeedBuffer[0] = a;
        }

        /// <summary>
        /// Funciton to return the value stored in BandWidthEntrySignalBuffer
        /// </summary>
        /// <param name="barsAgo">Number of bars ago</param>
        /// <returns>double</returns>
        public double GetBandWidthEntrySignalBuffer(int barsAgo)
        {
            return this.BandWidthEntrySignalBuffer[barsAgo];
        }

        /// <summary>
        /// Funciton to return the value stored in BandWidthPositiveSpeedBuffer
        /// </summary>
        /// <param name="barsAgo">Number of bars ago</param>
        /// <returns>double</returns>
        public double GetBandWidthPositiveSpeedBuffer(int barsAgo)
        {
            return this.BandWidthPositiveSpeedBuffer[barsAgo];
        }

        /// <summary>
        /// Funciton to return the value stored in BandWidthExitSignalBuffer
        /// </summary>
        /// <param name="barsAgo">Number of bars ago</param>
        /// <returns>double</returns>
        public double GetBandWidthExitSignalBuffer(int barsAgo)
        {
            return this.BandWidthExitSignalBuffer[barsAgo];
        }

        /// <summary>
        /// Funciton to return the value stored in BandWidthNegativeSpeedBuffer
        /// </summary>
        /// <param name="barsAgo">Number of bars ago</param>
        /// <returns>double</returns>
        public double GetBandWidthNegativeSpeedBuffer(int barsAgo)
        {
            return this.BandWidthNegativeSpeedBuffer[barsAgo];
        }

        /// <summary>
        /// The first matching pair wins: 1 when entry and positive speed at barsAgo share a sign,
        /// else -1 when exit and negative speed do, else 0. Entry 0 with positive speed 0 gives 1,
        /// since both signs are 0; entry 0 with positive speed 0.6 and exit 0 with negative speed
        /// 0.6 gives 0.
        /// </summary>
        public int GetMarketSpeed(int barsAgo)
        {
            if (Math.Sign(this.GetBandWidthEntrySignalBuffer(barsAgo)) == Math.Sign(this.GetBandWidthPositiveSpeedBuffer(barsAgo)))
                return 1;
            if (Math.Sign(this.GetBandWidthExitSignalBuffer(barsAgo)) == Math.Sign(this.GetBandWidthNegativeSpeedBuffer(barsAgo)))
                return -1;
            return 0;
        }

        protected override int GetRequiredBarsCount()
        {
            return 20;
        }

        #endregion
        #region Properties

        /// <summary>
        /// XmlIgnore keeps each Buffer series out of saved settings and Browsable(false) hides it
        /// in the property grid.
        /// </summary>
        [XmlIgnore()]
        [Browsable(false)]
        public DataSeries BandWidthEntrySignalBuffer
        {
            get
            {
                return this.Outputs[0];
            }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries BandWidthPositiveSpeedBuffer
        {
            get
            {
                return this.Outputs[1];
            }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries BandWidthExitSignalBuffer
        {
            get
            {
                return this.Outputs[2];
            }
        }

        [XmlIgnore()]
        [Browsable(false)]
        public DataSeries BandWidthNegativeSpeedBuffer
        {
            get
            {
                return this.Outputs[3];
            }
        }

        #region Input Parameters
        /// <summary>
        /// Sets both the lookback of the bandwidth extremes and the number of leading bars left
        /// without output.
        /// </summary>
        [InputParameter]
        public int BandsPeriod { get; set; }

        [InputParameter]
        public double BandsDeviation { get; set; }

        [InputParameter]
        public int SignalSize { get; set; }
        #endregion
        #endregion
    }
}

#region ValbeZa Object Initiation [WARNING - this code is customly created. do not modify this code else it will cause ValbeZa to crash when loading the UserCode]
namespace ValbeZa.Custom
{
    public partial class BBBreakOutSpeed
    {
        #region Skeleton
        public BBBreakOutSpeed()
        {

        }
        #endregion
    }
}

#endregion
