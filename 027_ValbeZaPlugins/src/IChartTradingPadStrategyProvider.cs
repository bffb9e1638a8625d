using System;

namespace ValbeZa.Plugins
{
	#region Namespaces

	#endregion

    /// <summary>
    /// Interface to represent a panel which provides strategy
    /// </summary>
    public interface IChartTradingPadStrategyProvider : IChartTradingPad
    {
		/// <summary>
		/// Event raise to update the strategy in strategy cotrol
		/// </summary>
        event EventHandler<EventArgs<string>> StrategyChanged;

    }
}
