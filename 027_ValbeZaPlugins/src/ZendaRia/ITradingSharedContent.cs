using System.Collections.Generic;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Represents shared data with account information.
    /// </summary>
    public interface ITradingSharedContent : ISharedContent
    {
        /// <summary>
        /// Gets the order ids.
        /// </summary>
        IEnumerable<int> OrderIds { get; }

        /// <summary>
        /// Gets the trade id.
        /// </summary>
        int TradeId { get; }
    }
}
