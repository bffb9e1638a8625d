using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
	/// <summary>
	/// Plots a EMA
	/// </summary>
	[Description("The Exponential Moving Average is an indicator that shows the average value of a security's price over a period of time. When calculating a moving average, the EMA has more weight on the recent prices than the Simple moving Average.")]
	public class EMA : Indicator
	{
		#region Input Parameters

		/// <summary>
		/// [get / set] period length
		/// </summary>
		[Description("Count of historical bars.")]
		[InputParameter]
		public int Period { get; set; }
		
		#endregion

		protected override void OnInit()
		{
			Add(new OutputDescriptor(Color.Orange, "EMA"));
		}

		/// <summary>
		/// Each value moves from the last one towards the input by 2 / (Period + 1) of the gap; the first bar takes
		/// the input as it is.
		/// </summary>
		protected override void OnCalculate()
		{
			if (ProcessingBarIndex == 0)
			{
				OutSeries.Set(InSeries[0]);
				return;
			}
			double k = 2.0 / (Period + 1);
			OutSeries.Set(k * InSeries[0] + (1 - k) * OutSeries[1]);
		}

		/// <summary>
		/// The Range of the IDataSeries Middle.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public override double MiddleRange
		{
			get 
			{
				// Zero is given as the middle level even though an average follows price and has
				// no fixed centre.
				return 0;
			}
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public override IDataSeries Sensor
		{
			get
			{
				// Returns null, so this indicator offers no sensor series.
				return null;
			}
		}  

		/// <summary>
		/// The ConditionFilter this Indicator will be assigned to, when used in the Conditional Designer
		/// </summary>
		/// <value>
		/// The condition filter.
		/// </value>
		public override ConditionsFilter ConditionFilter
		{
			// Range puts the average under level-based filters in the condition designer.
			get { return ConditionsFilter.Range; }
		}
	}
}
