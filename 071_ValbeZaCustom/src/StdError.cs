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
	    private DataSeries regression;
	    private DataSeries standardError;

	    #region Initalize Indicator
    	 protected override void OnInit()
	     {
             Add(new OutputDescriptor(Color.Orange, "Middle"));
             Add(new OutputDescriptor(Color.Blue, "Lower"));
			Add(new OutputDescriptor(Color.Blue, "Upper"));
			regression = new DataSeries(this);
			standardError = new DataSeries(this);
    	 }
        #endregion
	
	    #region Datenreihen-Berechnung
	    protected override void OnCalculate()
		{
			// The window shrinks to CurBar early on; with fewer than three points there is no error to measure.
			int usedPeriod = Math.Min(Period, ProcessingBarIndex + 1);
			if (usedPeriod < 3) return;
			//mittelwert berechnen: x is the bar offset, where 0 is the current bar
			double mittelwert_y = 0;
			double mittelwert_x = 0;
			for (int idx = 0; idx < usedPeriod; ++idx)
			{
				mittelwert_y = mittelwert_y + InSeries[idx];
				mittelwert_x = mittelwert_x + idx;
			}
			mittelwert_y = mittelwert_y / usedPeriod;
			mittelwert_x = mittelwert_x / usedPeriod;
			double zaehler = 0;
			double nenner = 0;
			for (int idx = 0; idx < usedPeriod; ++idx)
			{
				zaehler = zaehler + ((idx - mittelwert_x) * (InSeries[idx] - mittelwert_y));
				nenner = nenner + Math.Pow(idx - mittelwert_x, 2);
			}
			// Least-squares line; its value at the current bar is its intercept.
			double steigung = zaehler / nenner;
			double b_0 = mittelwert_y - steigung * mittelwert_x;
			// The standard error of the estimate: the residuals' squares over n - 2.
			double error = 0;
			for (int idx = 0; idx < usedPeriod; ++idx)
				error = error + Math.Pow(InSeries[idx] - (b_0 + steigung * idx), 2);
			regression.Set(b_0);
			standardError.Set(Math.Sqrt(error / (usedPeriod - 2)));
			// Both are smoothed by a 3-bar SMA; the bands stand two standard errors off the middle.
			double middle = SMA(regression, 3)[0];
			double band = 2 * SMA(standardError, 3)[0];
			Middle.Set(middle);
			Upper.Set(middle + band);
			Lower.Set(middle - band);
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
