/*
 * Computes a smoothed moving average of the input series. Bars before index Period get no value;
 * the bar at index Period is seeded with the plain mean of the latest Period inputs, and each
 * later bar blends the previous output with the current input.
 */
#region Using declarations
using System.ComponentModel;

using ValbeZa.API;
#endregion
namespace ValbeZa.Custom
{
	/// <summary>
	/// Version: 1.0
	/// </summary>
	[Description("The Smoothed Moving Average " + "is a combination of the Simple Moving Average "+
	             "and the Exponential Moving Average. " + "It is generally only used for higher period amounts/inputs. " +
	             "Generally speaking, it has about half of the value of an EMA, " +
	             "meaning that an SMMA(20) is similar to an EMA(40).")]
	public class SMMA : Indicator
	{
		private int period;

		#region Initalize 

		protected override void OnInit()
		{
			Add(new OutputDescriptor(System.Drawing.Color.Orange, "SMMA"));
		}
		#endregion
	
		#region Dataseries Berechnung
		protected override void OnCalculate()
		{
			//  calculate the SMMA value	  
			
			//min anzhal bars oder period?
			if ((Bars.Count < Period) || (ProcessingBarIndex < Period) )
			   return;
			
			// Seed bar: the first output is the simple mean of the current input and the Period -
			// 1 inputs before it.
			if (ProcessingBarIndex == Period)
			{
				//i mean period and not lastBar
				double  sumClose = 0;
				for (int i=0 ;  i < Period  ; i++) 
				{
					sumClose = sumClose + InSeries[i];
				}
				base.Outputs[0].Set(sumClose / Period);
			} 
			else  
			{
				double prevSmma = Outputs[0][1];
				// Example with Period 3: a previous value of 10 and an input of 13 give (10 * 2 +
				// 13) / 3 = 11.
				double smma = (prevSmma*(Period-1) + InSeries[0])  / Period;
				base.Outputs[0].Set(smma);		
			}
		}
		#endregion
		
		#region Access-Property
		/// <summary>
		/// Number of periods
		/// </summary>
		[InputParameter,DisplayName("Period"), Description("Number of periods")]
		public int Period
		{
			get { return period;}
			set { period = value;}
		}
		#endregion
	}
}
