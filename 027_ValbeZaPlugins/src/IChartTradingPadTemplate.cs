using System;

namespace ValbeZa.Plugins
{

	#region Namespaces

    #endregion

    /// <summary>
    /// interface of chart trading pad template
    /// </summary>
    /// <related>IChartTradingPadProvider</related>
    public interface IChartTradingPadTemplate
    {
		/// <summary>
		/// The current provider of the trading pad
		/// </summary>
        IChartTradingPadProvider Provider { get; }
		/// <summary>
		/// An indentifier of the template
		/// </summary>
        Guid SubId { get; }

        /// <summary>
        /// Information for trading pad registration in a manager
        /// </summary>
        ChartTradingPadRegistrationParameters Parameters { get; }
    }
}
