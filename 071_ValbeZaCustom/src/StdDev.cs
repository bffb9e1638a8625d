#region Using declarations

using System;
using System.ComponentModel;
using System.Drawing;

using ValbeZa.Helper;
using ValbeZa.API;
#endregion
namespace ValbeZa.Custom
{
	/// <summary>
	/// Version:	1.0
	/// </summary>
[Description("The Standard Deviation " +
             "StandardDeviation(StdDev) is a tool used in statistics and probability calculation, and is a measurement of the dispersion " + 
              "of the values of a random variable around its median value. "+
              "The Standard Deviation is used to calculate many indicators, such as the Bollinger Bands etc.")]
	public class StdDev : Indicator
	{
		private int period;
            
        #region Initalize Indicator
         	protected override void OnInit()
	     {
			Add(new OutputDescriptor(Color.Orange, "StdDev"));
			IsOverlay = false;
		}
		#endregion

	    #region Datareihen-Berechnung

	    /// <summary>
	    /// The population standard deviation of the last Period inputs around their mean; fewer bars use those there are.
	    /// </summary>
	    protected override void OnCalculate()
		{
			int pe = Math.Min(Period, ProcessingBarIndex + 1);
			if (pe <= 0) return;
			double mean = 0, data = 0;
			for (int i = 0; i < pe; i++) mean += InSeries[i];
			mean /= pe;
			for (int i = 0; i < pe; i++) data = data + Math.Pow(InSeries[i] - mean, 2);
			Outputs[0].Set(SquareRoot(data / pe));
		}
		#endregion

	    #region Access-Property
	    /// <summary>
	    /// Count of historical periods. Must be greater than 0.
	    /// </summary>
	    [InputParameter]
        [Description("Count of historical periods.")]
	    public int Period
	    {
	        get { return period; }
	        set { period = value; }

	    }
        #endregion

        private double SquareRoot(double a)
        {
            return Math.Sqrt(a);
        }
	}
}
