/*
 * Declares a background-colouring indicator for trading breaks and reversal times. Its OnInit and
 * OnCalculate have empty bodies, so adding it to a chart runs no code of its own.
 */
using System.ComponentModel;

namespace ValmeTor.Base.Indicators
{
	[Description("Colours the background of your chart with the colours that you set in your ConfigurationEscort for TradingBreaks and ReversalTimes.")]
	public class TradingTimesBackground : ValmeTorIndicator
	{
        #region IndicatorDefaults Methods
        protected override void OnInit()
		{
		}
		#endregion

		#region IIndicatorCalculate Methods
        protected override void OnCalculate()
		{
		}
		#endregion
	}
}
