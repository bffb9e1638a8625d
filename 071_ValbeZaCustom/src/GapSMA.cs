using System.ComponentModel;
using System.Drawing;
using System;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Version: 1.0
    /// 
    /// Description of the GapSMA, already clear with the name of the Indicator. Should normally be a normal SMA but ignores the Night Gaps on the Stock Markets.
    /// 
    /// </summary>
    #region Using Directives

    #endregion
    
    [Description("The SimpleSMA has the Issue, that in case of an big opening Gap, the SMA takes very long to adjust to the candles. The GapSMA ignores the Gaps and ends calculating on the Market Close and starts calculating on the Market Open again. If there is a Gap between the Market Close and the Market Open it won't be taken into account.")]
    public partial class GapSMA : Indicator
    {
        #region Private Members
        private int sessionBarCount;
        private DateTime lastBarTime;
        private double sessionSum;
        private double lastValue;
        private double gapOffset;
        private int smaPeriod;
        private DataSeries adjusted;
        #endregion

        #region Private Methods
        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Orange, "MySMA"));
            adjusted = new DataSeries(this);
        }
        protected override void OnCalculate()
        {
            // Each session's opening gap (its first open less the last close) is added to gapOffset; the SMA runs over the
            // closes with the gaps taken out and is shifted back by the gaps so far, so a gap does not drag the average.
            DateTime barTime = Bars.GetTime(ProcessingBarIndex);
            if (ProcessingBarIndex > 0 && barTime.Date != lastBarTime.Date)
                gapOffset += Open[0] - Close[1];
            lastBarTime = barTime;
            adjusted.Set(Close[0] - gapOffset);
            smaPeriod = Math.Min(SMAPeriod, ProcessingBarIndex + 1);
            if (smaPeriod <= 0) return;
            double sum = 0;
            for (int i = 0; i < smaPeriod; i++)
                sum += adjusted[i];
            lastValue = sum / smaPeriod + gapOffset;
            MySMA.Set(lastValue);
        }


        /// <summary>
        /// This method returns the SMA from variable barsAgo
        /// use example: GapSMA(...).GetSMA(CurrentBar);
        /// </summary>
        /// <param name="barsAgo">Bar from the calculated one</param>
        /// <returns>double value with SMA</returns>
        public double GetSMA(int barsAgo)
        {
            // Returns the value of the only plot series; barsAgo counts back from the current bar,
            // so 0 is the newest value.
            return this.MySMA[barsAgo];
        }

        #endregion

        /// <summary>
        /// The host waits for this many bars before the indicator is calculated; the value is fixed
        /// and does not follow SMAPeriod.
        /// </summary>
        protected override int GetRequiredBarsCount()
        {
            return 20;
        }

        #region Properties

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries MySMA
        {
            get
            {
                return Outputs[0];
            }
        }
        

        #region Input Parameters
        [Description("")]
        [InputParameter]
        public int SMAPeriod { get; set; }

        #endregion

        #region Plotting Properties
        [Browsable(false)]
        [XmlIgnore()]
        public override double MiddleRange
        {
            // Chart centring uses the current SMA value rounded up to the instrument's tick size.
            get { return Bars.Instrument.Round2TickSize(Outputs[0][0]); }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public override IDataSeries Sensor
        {
            // Exposes the plot series so other indicators can take this one as their input.
            get { return Outputs[0]; }
        }
        #endregion

        #endregion
    }
}

#region ValbeZa Object Initiation [WARNING - this code is customly created. do not modify this code else it will cause ValbeZa to crash when loading the UserCode]
namespace ValbeZa.Custom
{
    public partial class GapSMA
    {
        #region Skeleton
        public GapSMA()
        {

        }
        #endregion
    }
}

#endregion
