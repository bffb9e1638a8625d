using System;

namespace ValbeZa.Plugins
{
    #region Namespaces
    #endregion  

    /// <summary>
    /// interface for trading pad which provides quantity
    /// </summary>
    public interface IChartTradingPadQuantityProvider : IChartTradingPad
    {
		/// <summary>
		/// Event raise to update the quantity in the quantity control
		/// </summary>
        event EventHandler<EventArgs<int>> QtyChanged;
    }
}
