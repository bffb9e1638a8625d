/*
 * Plugin answering exchange-session questions for a date and time: whether an instrument's market
 * is open, and whether it is a reversal, trade-free or flatten time on an exchange.
 */
using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// marketplace related controller.
    /// </summary>
    public interface IMarketplaceManager : IPlugin
    {
        IExchangeDescription GetExchangeDescription(Exchanges exchange);
        bool IsMarketOpen(IInstrument instrument, DateTime dt);
        bool IsReversalTime(Exchanges exchange, DateTime dt);
        bool IsTradeFreeSession(Exchanges exchange, DateTime dt);
        bool IsToFlatten(Exchanges exchange, DateTime dt);
        /// <summary>
        /// Raised when the exchange descriptions from GetExchangeDescription change.
        /// </summary>
        event EventHandler ExchangeDescriptionsChanged;
    }
}
