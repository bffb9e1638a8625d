/*
 * Computes a zero-lag exponential moving average. Each bar blends a lag-corrected input value into
 * the previous output, so every bar depends on the output of the bar before it.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
	[Description("The Zero Lag Exponential Moving Average is another variant of the EMA. Here, zero lag means no delay i.e. the indicator adapts more closely to the price changes. The indicator achieves this by taking out older price data and reducing the cumulative effect to minimize the lag.")]
	public class ZLEMA : Indicator
    {
		private double _EMAZlag;
		private double _multiplier;
		private int _lag;


        protected override void OnInit()
        {
            Add(new OutputDescriptor(System.Drawing.Color.Orange, "ZLEMA"));
        }


        protected override void OnCalculate()
        {
            // An EMA of the input plus its change over (Period - 1) / 2 bars, which takes out the EMA's lag.
            _lag = (Period - 1) / 2;
            _multiplier = 2.0 / (Period + 1);
            // Until there are lag bars of history, the output copies the input. This also seeds
            // OutSeries[1] for the first computed bar.
            if (ProcessingBarIndex < _lag)
            {
                OutSeries.Set(InSeries[0]);
                return;
            }
            _EMAZlag = 2 * InSeries[0] - InSeries[_lag];
            OutSeries.Set(_multiplier * _EMAZlag + (1 - _multiplier) * OutSeries[1]);
        }

		[InputParameter]
		[Description("Count of historical Bars")]
		public int Period { get; set; }
	}

}
