using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents an argument of events TradeAdded, TradeRemoved, TradeChanged
    /// </summary>
    public class TradeEventArgs : EventArgs
    {
        /// <summary>
        /// The changed trade
        /// </summary>
        public readonly ITradingTrade Trade;

        /// <summary>
        /// Indicates whether only trade parameters were changed (not executions or orders count)
        /// </summary>
        public readonly bool OnlyParamsChanged;

        /// <summary>
        /// Indicates whether the trade belongs to active account of own trading workspace
        /// </summary>
        public readonly bool IsActiveAccount;

        /// <summary>
        /// A reason of trade updating
        /// </summary>
        public readonly TradeUpdateReason Reason;

        /// <summary>
        /// The strategy's trade that the change belongs to, when a strategy manager raises the event.
        /// </summary>
        public object TradeBase { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TradeEventArgs"/> class.
        /// </summary>
        /// <param name="trade">The trade.</param>
        /// <param name="isActiveAccount">if set to <c>true</c> if the trade belongs to account, which is the active account of the workspace, where this trade was updated</param>
        /// <param name="reason">The reason of trade updating (will be used only for TradeUpdated event, wont be used for TradeCreated and TradeRemoved).</param>
        public TradeEventArgs(ITradingTrade trade, bool isActiveAccount, TradeUpdateReason reason = TradeUpdateReason.Unspecified)
        {
            // This constructor always marks the change as more than parameters, so executions or
            // order counts may have changed.
            Trade = trade;
            IsActiveAccount = isActiveAccount;
            OnlyParamsChanged = false;
            Reason = reason;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TradeEventArgs"/> class.
        /// </summary>
        /// <param name="trade">The trade.</param>
        /// <param name="onlyParamsChanged">if set to <c>true</c> [only params changed].</param>
        /// <param name="isActiveAccount">if set to <c>true</c> if the trade belongs to account, which is the active account of the workspace, where this trade was updated</param>
        /// <param name="reason">The reason of trade updating (will be used only for TradeUpdated event, wont be used for TradeCreated and TradeRemoved).</param>
        public TradeEventArgs(ITradingTrade trade, bool onlyParamsChanged, bool isActiveAccount, TradeUpdateReason reason = TradeUpdateReason.Unspecified)
        {
            // Reason matters only for update events; for create and remove it stays at its default
            // and is ignored.
            Trade = trade;
            IsActiveAccount = isActiveAccount;
            OnlyParamsChanged = onlyParamsChanged;
            Reason = reason;
        }
    }
}
