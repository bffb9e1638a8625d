using System;

namespace ValbeZa.Plugins
{
	#region Namespaces

    #endregion

    /// <summary>
    /// Interface to create chart trading pad
    /// </summary>
    /// <related><c>IChartTradingPadTemplate</c></related>
    public interface IChartTradingPadProvider
    {
		/// <summary>
		/// Create an instance of trading pad control.
		/// <param name="subId">Template id</param>
		/// <param name="chart">The chart is panel is for</param>
		/// <param name="state">Persistent state</param>
		/// </summary>
        IChartTradingPad CreateTradingPad(Guid subId, IChart chart, BaseWorkspaceItemState state);
		/// <summary>
		/// Check if license object exists
		/// </summary>
        bool CheckLicense();
    }
}
