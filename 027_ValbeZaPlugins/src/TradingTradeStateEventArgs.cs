using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Arguments of event ITradingManager.TradeStateCreated, ITradingManager.TradeStateRemoved
    /// </summary>
    public class TradingTradeStateEventArgs : EventArgs
    {
        /// <summary>
        /// Previously created and saved (or removed) TradeState
        /// </summary>
        public readonly ITradingTradeState State;

        /// <summary>
        /// New created and saved trade (valid only for ITradingManager.TradeStateCreated event)
        /// </summary>
        public readonly ITradingTrade Trade;

        /// <summary>
        /// Initializes a new instance of the <see cref="TradingTradeStateEventArgs"/> class.
        /// </summary>
        /// <param name="state">The state.</param>
        public TradingTradeStateEventArgs(ITradingTradeState state)
        {
            // Trade stays null here; only the TradeStateCreated path passes the two-argument
            // constructor.
            State = state;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TradingTradeStateEventArgs"/> class.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="trade">The trade.</param>
        public TradingTradeStateEventArgs(ITradingTradeState state, ITradingTrade trade)
        {
            // Both the saved state and the newly created trade are supplied for TradeStateCreated.
            State = state;
            Trade = trade;
        }
    }
}
