#region Using declarations
using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;
#endregion
namespace ValbeZa.Custom
{
	/// <summary>
	/// Version: 1.0
	///  The Standard Error Bands were developed by Jon Anderson, and are similar to the Bollinger Bands, except that their calculation is different. 
	/// 
	/// The bands are created by an upper and a lower boundary around a middle line, also known as the linear regression. The subtraction of two standard errors
	/// from the final value of the regression line results in the lower standard error band. 
	/// Since individual closing prices can have a vast influence on the values of the bands, it is necessary to smooth the data using a Simple Moving Average
	/// </summary>
	[Description("The Standard Error Bands were developed by Jon Anderson, and are similar to the Bollinger Bands, except that their calculation is different. " +
	             "The bands are created by an upper and a lower boundary around a middle line, also known as the linear regression. The subtraction of two standard errors " +
	             "from the final value of the regression line results in the lower standard error band. "+
	             "Since individual closing prices can have a vast influence on the values of the bands, it is necessary to smooth the data using a Simple Moving Average.")]
	public class StdError : Indicator
	{
	    private int period;

	    #region Initalize Indicator
    	 protected override void OnInit()
	     {
             Add(new OutputDescriptor(Color.Orange, "Middle"));
             Add(new OutputDescriptor(Color.Blue, "Lower"));
			Add(new OutputDescriptor(Color.Blue, "Upper"));
	     }
        #endregion
	
	    #region Datenreihen-Berechnung
	    protected override void OnCalculate()
		{
			// The window shrinks to CurBar early on; with fewer than three points there is no
			// error to measure (it divides by the count less two).
			int usedPeriod = Math.Min(Period,ProcessingBarIndex);
			if (usedPeriod<3) return;
			double steigung;
			double y_n;
			//dim für das ergebnis
			double[] b_0 = new double[usedPeriod];
			double[] b_1 = new double[usedPeriod];
			double[] error = new double[usedPeriod]; // error = standard error
			
			
			// All passes of this loop read the same current-bar data, so the loop gives the same
			// result each time.
			for (int barNo = ProcessingBarIndex - Math.Min(ProcessingBarIndex, 4); barNo <= ProcessingBarIndex; barNo++)
			{
			
			//mittelwert berechnen getanshcr current
			double  mittelwert_y = 0;
			double  mittelwert_x = 0;
            // x is the bar offset, where 0 is the current bar, so the slope is measured backwards
            // in time.
            for (int idx = 0; idx < usedPeriod; ++idx)
            {
                mittelwert_y = mittelwert_y + Close[idx];
                mittelwert_x = mittelwert_x + idx;
            }

            mittelwert_y = mittelwert_y/(double)usedPeriod;
            mittelwert_x = mittelwert_x/(double)usedPeriod;

            double zaehler = 0;
            double nenner = 0;


            for (int idx = 0; idx < usedPeriod; ++idx)
            {
                zaehler = zaehler + ((idx - mittelwert_x)*(Close[idx] - mittelwert_y));
                nenner = nenner + Math.Pow((idx - mittelwert_x), 2);
            }


            // Least-squares slope: the sum of the x and y deviation products divided by the sum of
            // the squared x deviations.
            steigung = zaehler/nenner;
            //absschnittberechnung
            b_0[0] = mittelwert_y - steigung*(mittelwert_x);

            //linearen schätzer abspeichern und fehler sicherstellen
            steigung = zaehler/nenner;
            b_0[0] = mittelwert_y - steigung*(mittelwert_x);
            // The standard error of the estimate: the root of the squared residuals over n - 2.
            error[0] = 0;
            for (int idx = 0; idx < usedPeriod; ++idx) error[0] += Math.Pow(Close[idx] - (b_0[0] + steigung*idx), 2);
            error[0] = Math.Sqrt(error[0] / (usedPeriod - 2));

            //linee berechnung

            for (int idx = 1; idx < usedPeriod; ++idx)
            {
                y_n = b_0[0] + (steigung*idx);
                b_1[idx] = y_n;
                error[idx] = error[0];
            }

            //wh bis zum ende der länge
            for (int idx = 1; idx < usedPeriod; ++idx)
            {
                // The plots of earlier bars, from offset 1 to usedPeriod-1, are overwritten with
                // the fitted line.
                Middle[idx] = b_1[idx];
                Upper[idx] = Middle[idx] + error[idx];
                Lower[idx] = Middle[idx] - error[idx];
            }

            // The current bar (x = 0) takes the line's value there, its intercept.
            Middle.Set(b_0[0]); // factor for 1 tick above
            Upper.Set(b_0[0] + error[0]);
            Lower.Set(b_0[0] - error[0]);
        }
      }
    #endregion

	    #region Access-Property
        [XmlIgnore]
        [Browsable(false)]
        public override double UpperRange
        {
            get {
                double highest = Upper[0];
                // Scans only the bars counted by VisibleBars, which is at most Period bars and
                // never more than CurBar + 1.
                for (int i = 1; i < this.VisibleBars; i++)
                    highest = Math.Max(highest, Upper[i]);
                return highest;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public override double LowerRange
        {
            get {
                return this.LowestLower;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public override IDataSeries Sensor
        {
            get { return Middle; }
        }
		    
		    /// <summary>
            /// Count of historical Bars
            /// </summary>
            [InputParameter]
            [Description("Count of historical Bars")]
		    public int Period
		    {
			    get { return period; }
			    set { period = value; }
		    }



        #region old accessor

        ///////////////////////////////////////////////////////////////////////////////////
		   // S T U F F   B E L O W   S H O U L D   N O T   B E   M O D I F I E D                
		   ///////////////////////////////////////////////////////////////////////////////////

            [Browsable(false)]
            [XmlIgnore]
		    public DataSeries Lower
		    {
			    get
				{
					return Outputs[1];
				}
		    }

		    [DisplayName("Middle")]
            [Browsable(false)]
            [XmlIgnore]
		    public DataSeries Middle
		    {
			    get
				{
					return Outputs[0];
				}
		    }

            [Browsable(false)]
            [XmlIgnore]
		    public DataSeries Upper
		    {
			    get
				{
					return Outputs[2];
				}
		    }
            #endregion
		    #endregion

        private double Lowest(double a, double b)
        {
            return Math.Min(a, b);
        }

        private double LowestLower
        {
            get
            {
                double lowest = Lower[0];
                for (int i = 1; i < this.VisibleBars; i++)
                    lowest = Lowest(lowest, Lower[i]);
                return lowest;
            }
        }

        private int VisibleBars
        {
            // Capped at CurBar + 1, so the range scans never read before the first bar.
            get { return Math.Min(this.Period, this.ProcessingBarIndex + 1); }
        }
	}
}
