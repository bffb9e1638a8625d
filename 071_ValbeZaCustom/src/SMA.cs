#region Using declarations
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;

using ValbeZa.Plugins;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.UserCode;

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
            // Sets the colour of the second plot, so that plot has to exist by the time OnInit
            // runs.
            base.Plots[1].Pen.Color = Color.LightBlue;
        }
        #endregion

        #region Datenreihen-Berechnung 
        protected override void OnCalculate()
        {
                int vCPeriod = this.Period;
                int vCCurBar = base.CurBar ;
                double vCSMAvalue = 0.0;
                
                // The first average is computed only when the bar number equals Period exactly;
                // earlier bars leave no value at all.
                bool bIsFirstCalc = (vCCurBar == vCPeriod);
                bool bIsShort = (vCCurBar <= vCPeriod);
                // The rolling update needs Period + 1 values of history, so the bar at Period + 1
                // itself falls in no branch and gets no value.
                bool bIsBaseReached = (vCCurBar > vCPeriod + 1);
                // Starts one bar back from the current bar and is clamped to 0, so the summing
                // loop never reads a negative index.
                int vValueFromCount = vCCurBar -1;

                if (vValueFromCount < 0 )
                {
                    //erster statrtwert sicher stellen zum list start
                    vValueFromCount = 0;
                }
              
              	
                for(int i = 1; i <= this.Bars.Count; i++)
				{			
                
                
             		 if((bIsFirstCalc))
                     {
                       // für den ersten sma wert nur results zählen die "period" im count haben
                       for (int Count = 1; Count <= vCPeriod; Count++, vValueFromCount--)
                       {
                           vCSMAvalue = vCSMAvalue + Bars.GetClose(vValueFromCount);
                       }

                       vCSMAvalue = vCSMAvalue / vCPeriod;

                       Plots[0].Set(i -1 , vCSMAvalue);
                     }
                     else if ((bIsShort))
                     {
                       //weder base noch start 
                       //aber bar count war zu klein, daher nichts zeichnen.
						   //nichts zeichnen. der calc-stack belibt leer. 
						   // es wird auch kein "ganzer block" berechnet. 
                     }
                     else if ((bIsBaseReached))
                     {
                         // The input series is taken from the plots through PlotSeriesChoice, not
                         // from the closes.
                         DataSeries inputDataSeries = Plots[PlotSeriesChoice.Value];
                         // ganzer block soll nur berechnet werden wenn 
                         // die base erreicht ist.
                         // "open" is using period + 1... because we need at least on value before the start bar

                         vCSMAvalue = Plots[0][1] - (inputDataSeries[vCPeriod + 1] / vCPeriod) +
                             (inputDataSeries[0] / vCPeriod);

                         Plots[0].Set(i -1 , vCSMAvalue);
                     }
            }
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
                get { return Plots[0][0]; }
            }

            [Browsable(false)]
            [XmlIgnore]
            public override IDataSeries Sensor
            {
                get { return Plots[0]; }
            }
        #endregion
    }
}
