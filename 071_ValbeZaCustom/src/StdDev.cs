#region Using declarations

using System;
using System.ComponentModel;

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
					// Each deviation is measured against the current close, Close[0], and not
					// against the mean of the window.
					for (int i=0;i<pe;i++) data=data+Math.Pow(Close[i]-Close[0],2);
                    Outputs[0].Set(SquareRoot(data /pe));
				} 
				else 
				{
				    data=0;
					for (int i=0;i<ProcessingBarIndex;i++) data=data+Math.Pow(Close[i]-Close[0],2);
                    // When fewer than Period bars exist, CurBar closes are summed but divided by
                    // CurBar + 1.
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

        private double SquareRoot(double a)
        {
            return Math.Sqrt(a);
        }
	}
}
