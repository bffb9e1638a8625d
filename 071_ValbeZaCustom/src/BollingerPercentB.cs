using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    [Description("Bollinger %b is an important indicator that is derived from John Bollinger's original Bollinger Bands indicator. %b represents the location of the most recent close price in relation to the Bollinger Bands as well as to what degree it is above or below any of the bands. The Bollinger Percent B equation can be constructed in the following way: Percent B = ((Close - Bollinger Lower Band) / (Bollinger Upper Band - Bollinger Lower Band))*100. If the close price is the same as the upper Bollinger Band, %b will be 100 (percent). If the close price is the same as the lower Bollinger Band, %b will be 0.0 (percent). A %b value of 50 indicates that the close price is equal to the middle Bollinger Band. What is more, readings above 100 and below 0 show that the close price is outside of the Bollinger Bands by a corresponding percentage of the Bollinger Bandwidth. A %b value of 125 means that the close price is above the upper Bollinger Band by 25% of the Bandwidth, while a %b value of -25 means that the close price is below the lower Bollinger Band by 25% of the Bandwidth.")]
    public partial class BollingerPercentB : Indicator
    {
        #region Private Members
        private int period;
        private double standardDeviations;
        #endregion

        #region Private Methods
        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Blue, "PctB"));
            IsOverlay = false;
        }
        protected override void OnCalculate()
        {
            // Calculate Variables we use to calculate the %B Variable
            // First we need both mid and upper band with the number of standard deviations we want.
            // BollingerBands(...)[0] returns the upper band, BollingerBands(...)[1] gives us the mid band, and BollingerBands(...)[2] the lower band.
            double dTopBand = Bollinger(StandardDev, Period).Upper[0];
            double dMidBand = Bollinger(StandardDev, Period).Middle[0];
            double dLowBand = Bollinger(StandardDev, Period).Lower[0];

            // To calculate %B we use the formula below:
            // ((ClosingPrice - LowerBand) / (UpperBand - LowerBand)) * 100
            // If the close price is the same as the upper Bollinger Band, %B will be 100.
            // If the close price is the same as the lower Bollinger Band, %B will be 0.0
            // A %B value of 50 indicates that the close price is equal to the middle Bollinger Band.
            // What is more, readings above 100 and below 0 indicate that the close price is outside of the Bollinger Bands by a corresponding percentage of the Bollinger Bandwidth.
            // A %B value of 125 means that the close price is above the upper Bollinger Band by 25% of the Bandwidth, while a %B value of -25 means that the close price is below the lower Bollinger Band by 25% of the Bandwidth.
            double dPctB = ((Bars.GetClose(this.ProcessingBarIndex) - dLowBand) / (dTopBand - dLowBand)) * 100;

            // Writes %B for the current bar into the only plot series, which is also exposed as
            // PctB.
            this.Outputs[0].Set(dPctB);
        }
        #endregion
        #region Properties

        [XmlIgnore()]
        [Browsable(false)]
        public DataSeries PctB
        {
            get
            {
                return Outputs[0];
            }
        }
        #region Input Parameters
        [Description("# of Standard Deviations")]
        [InputParameter]
        public double StandardDev { get; set; }

        [InputParameter]
        [Description("Averaging Period")]
        public int Period { get; set; }
        #endregion
        #endregion
    }
}

#region ValbeZa Object Initiation [WARNING - this code is customly created. do not modify this code else it will cause ValbeZa to crash when loading the UserCode]
namespace ValbeZa.Custom
{
    public partial class BollingerPercentB
    {
        #region Skeleton
        public BollingerPercentB()
        {

        }
        #endregion
    }
}

#endregion
