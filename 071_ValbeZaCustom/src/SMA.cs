#region Using declarations
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;

using ValbeZa.Plugins;
using ValbeZa.API;
using ValbeZa.Helper;

#endregion
namespace ValbeZa.Custom
{
	/// <summary>
    /// Indicator imposes a Simple Moving Average
	/// </summary>
	[Description("The SMA is the most well-known average, representing the simplest method of displaying the trend direction in a chart. In mathematical terms, this is the arithmetic mean of a number of individual lengths. It is called “moving” because to establish an average, the oldest value is always sacrificed to make space for the new incoming price change. Fundamentally speaking, the period length influences the intensity of the smoothing. Shorter periods (such as 10 days) will mean that the indicator follows the price changes quite closely." +
		"The SMA has a few disadvantages, which is why several adaptations of this indicator have been developed in the last few years. One of the biggest disadvantages is the fact that the indicator tends to lag, and the equal weighting for all data inputs across time intervals." )]
	public class SMA : Indicator
	{		
        private int period;

       #region Initalize Indicator
        
        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Orange, "SMA"));
        }
        #endregion

        #region Datenreihen-Berechnung 
        protected override void OnCalculate()
        {
                int vCPeriod = this.Period;
                int vCCurBar = base.ProcessingBarIndex;

                // The average needs Period values of the input; earlier bars get no value.
                if (vCPeriod <= 0 || vCCurBar < vCPeriod - 1)
                {
                    return;
                }

                double vCSMAvalue = 0.0;
                for (int barsAgo = 0; barsAgo < vCPeriod; barsAgo++)
                {
                    vCSMAvalue = vCSMAvalue + InSeries[barsAgo];
                }

                OutSeries.Set(vCSMAvalue / vCPeriod);
        }
        #endregion

        #region Acccess-Property
          /// <summary>
            /// Count of historical Bars
            /// </summary>
		    [Description("Count of historical bars.")]
		    [InputParameter]
		    public int Period
		    {
			    get { return period; }
			    set { period = value; }
		    }

            [XmlIgnore]
            [Browsable(false)]
            public override double MiddleRange
            {
                get { return OutSeries[0]; }
            }

            [Browsable(false)]
            [XmlIgnore]
            public override IDataSeries Sensor
            {
                get { return OutSeries; }
            }
        #endregion
    }
}
