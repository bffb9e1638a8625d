using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
	/// <summary>
	/// Only Period is exposed as a setting. Ranges, sensor and condition filter keep the base
	/// Indicator defaults.
	/// </summary>
	[Description("The Zero Lag Exponential Moving Average is another variant of the EMA. Here, zero lag means no delay i.e. the indicator adapts more closely to the price changes. The indicator achieves this by taking out older price data and reducing the cumulative effect to minimize the lag.")]
	public class ZLEMA : Indicator
    {
		private double _EMAZlag;
		private double _multiplier;
		private int _lag;


        protected override void OnInit()
        {
		}


        protected override void OnCalculate()
		{
           
		}

		[InputParameter]
		[Description("Count of historical Bars")]
		public int Period { get; set; }
	}

}
