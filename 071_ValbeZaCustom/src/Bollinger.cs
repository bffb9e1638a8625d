/*
 * Draws three bands around the input series. The middle band is an SMA over Period values, and the
 * lower and upper bands are offset by NumStdDev standard deviations of the same window. OnInit
 * registers the outputs in the order lower, middle, upper. The Lower, Middle, Upper, Sensor,
 * LowerIndex and UpperIndex members address Outputs by those positions, so the Add calls and these
 * indexes must stay in step. Each OnCalculate writes all three bands for the current bar.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;


using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.API;
using ValbeZa.Helper;


namespace ValbeZa.Custom
{
    [Description("Bollinger Bands®, which were developed by John Bollinger, are volatility bands that are placed above and below a moving average. The volatility is based on the standard deviation, which fluctuates as volatility increases and decreases. An increase in volatility causes the bands to automatically widen, and a decrease in volatility causes them to automatically narrow. The Bollinger Bands’ dynamic nature means that they can also be used on different securities with the standard settings. When it comes to signals, Bollinger Bands can be used to identify M-Tops and W-Bottoms, or for determining a trend’s strength.")]
    
    public class Bollinger : ThreeChannelsIndicatorBase
    {
        #region Methods

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Blue, "Lower band"));
            Add(new OutputDescriptor(Color.Orange, "Middle band"));
            Add(new OutputDescriptor(Color.Blue, "Upper band"));
        }

        /// <summary>
        /// The middle band is the SMA of Period inputs, the outer bands stand NumStdDev standard deviations from it.
        /// </summary>
        protected override void OnCalculate()
        {
            // Example: with Period 3 and inputs 10, 12 and 14, the middle is 12.
            double middle = SMA(InSeries, Period)[0];
            // Example: if the standard deviation is 2 and NumStdDev is 2, the offset is 4, so the
            // bands are 8, 12 and 16. A NumStdDev of 0 puts all three bands on the middle, and a
            // negative value puts Lower above Upper.
            double offset = NumStdDev * StdDev(InSeries, Period)[0];
            Lower.Set(middle - offset);
            Middle.Set(middle);
            Upper.Set(middle + offset);
        }

        #endregion

        #region Properties settable in Dialog

        
        
        /// <summary>
        /// A double, so fractional widths such as 1.5 deviations are allowed.
        /// </summary>
        [InputParameter]
        [Description("Count of Standard deviations")]
        [DisplayName("cnt of StdDev.")]
        public double NumStdDev
        {
            get;
            set;
        }

        /// <summary>
        /// One window length feeds both the SMA and StdDev, so the middle band and the offset cover
        /// the same bars.
        /// </summary>
        [InputParameter]
        [Description("Count of historical bars")]
        public int Period
        {
            get;
            set;
        }

        #endregion
        
        
        #region Properties not settable in dialog
        
        [Browsable(false)]
        [XmlIgnore()]
        [DisplayName("Lower band")]
        [Description("Lower value")]
        public DataSeries Lower
        {
            // Position 0 matches the first Add in OnInit.
            get { return Outputs[0]; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        [DisplayName("Middle band")]
        [Description("Middle value")]
        public DataSeries Middle
        {
            get { return Outputs[1]; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        [DisplayName("Upper band")]
        [Description("Upper value")]
        public DataSeries Upper
        {
            get { return Outputs[2]; }
        }

        /// <summary>
        /// Returns NaN rather than a number, so no fixed upper bound is given; the band values
        /// follow the input's scale.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public override double UpperRange
        {
            get { return double.NaN; }
        }

        /// <summary>
        /// Also returns NaN, for the same reason as UpperRange.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public override double LowerRange
        {
            get { return double.NaN; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public override IDataSeries Sensor
        {
            // Uses the lower band, the same series as Lower.
            get { return Outputs[0]; }
        }

        public override ConditionsFilter ConditionFilter => ConditionsFilter.Normal;

        /// <summary>
        /// Index 0 is the lower band's position in Outputs.
        /// </summary>
        public override int LowerIndex
        {
            get { return 0; }
        }

        /// <summary>
        /// Index 2 is the upper band's position in Outputs.
        /// </summary>
        public override int UpperIndex
        {
            get { return 2; }
        }

        #endregion
    }
}
