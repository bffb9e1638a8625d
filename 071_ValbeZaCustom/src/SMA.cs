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
            Add(new OutputDescriptor(Color.Orange, "SMA 2"));
            // Sets the colour of the second plot, so that plot has to exist by the time OnInit
            // runs.
            base.OutputDescriptors[1].Pen.Color = Color.LightBlue;
        }
        #endregion

        #region Datenreihen-Berechnung 
        protected override void OnCalculate()
        {
                int vCPeriod = this.Period;
                int vCCurBar = base.ProcessingBarIndex;
                double vCSMAvalue = 0.0;
                
                // The first average is computed only when the bar number equals Period exactly;
                // earlier bars leave no value at all.
                bool bIsFirstCalc = (vCCurBar == vCPeriod);
                bool bIsShort = (vCCurBar <= vCPeriod);
                // Every bar after the first average is rolled on from the bar before it.
                bool bIsBaseReached = (vCCurBar > vCPeriod);
                // Starts at the current bar, the newest value of the average, and is clamped to 0,
                // so the summing loop never reads a negative index.
                int vValueFromCount = vCCurBar;

                if (vValueFromCount < 0 )
                {
                    //erster statrtwert sicher stellen zum list start
                    vValueFromCount = 0;
                }
              
              	
                // One pass: Set(i - 1) is the current bar.
                for(int i = 1; i <= 1; i++)
				{			
                
                
             		 if((bIsFirstCalc))
                     {
                       // für den ersten sma wert nur results zählen die "period" im count haben
                       for (int Count = 1; Count <= vCPeriod; Count++, vValueFromCount--)
                       {
                           vCSMAvalue = vCSMAvalue + InSeries.GetByIndex(vValueFromCount);
                       }

                       vCSMAvalue = vCSMAvalue / vCPeriod;

                       Outputs[0].Set(i -1 , vCSMAvalue);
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
                         // The input series is the one the indicator is given (InSeries).
#if UNRESOLVED_API // PlotSeriesChoice stands nowhere; the API's input choice is InSeries (InputPriceType)
                         DataSeries inputDataSeries = Plots[PlotSeriesChoice.Value];
#else
                         IDataSeries inputDataSeries = InSeries;
#endif
                         // ganzer block soll nur berechnet werden wenn 
                         // die base erreicht ist.
                         // the value Period bars back leaves the average as the current one enters it

                         vCSMAvalue = Outputs[0][1] - (inputDataSeries[vCPeriod] / vCPeriod) +
                             (inputDataSeries[0] / vCPeriod);

                         Outputs[0].Set(i -1 , vCSMAvalue);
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
                get { return Outputs[0][0]; }
            }

            [Browsable(false)]
            [XmlIgnore]
            public override IDataSeries Sensor
            {
                get { return Outputs[0]; }
            }
        #endregion
    }
}
