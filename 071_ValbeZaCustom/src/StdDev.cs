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

	    protected override void OnCalculate()
		{
			//  calculate the STD value	  
			int pe = this.Period;
			double data=0;
            int lastCalcBar = this.ProcessingBarIndex;

            // The loop covers up to six bars, but each pass computes the same value from the
            // current bar's closes.
            for (int barNo = ProcessingBarIndex - Math.Min(ProcessingBarIndex, 5); barNo <= lastCalcBar; barNo++)
			{
				if (ProcessingBarIndex >= pe) 
				{	
				    data=0;
					// Each deviation is measured against the mean of the window.
					double mean = Mean(pe);
					for (int i=0;i<pe;i++) data=data+Math.Pow(Close[i]-mean,2);
                    Outputs[0].Set(SquareRoot(data /pe));
				} 
				else 
				{
				    data=0;
					double mean = Mean(ProcessingBarIndex + 1);
					for (int i=0;i<=ProcessingBarIndex;i++) data=data+Math.Pow(Close[i]-mean,2);
                    // When fewer than Period bars exist, all ProcessingBarIndex + 1 closes are used.
                    Outputs[0].Set(SquareRoot(data / (ProcessingBarIndex+1)));
				}
			}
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

        /// <summary>
        /// The mean of the last count closes.
        /// </summary>
        private double Mean(int count)
        {
            double sum = 0;
            for (int i = 0; i < count; i++) sum += Close[i];
            return sum / count;
        }

        private double SquareRoot(double a)
        {
            return Math.Sqrt(a);
        }
	}
}
