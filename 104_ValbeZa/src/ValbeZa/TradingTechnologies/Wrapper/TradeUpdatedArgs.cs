/*
 * Event arguments for a trade update: Type says which kind of change happened, and the other
 * properties carry its data.
 */
#region Using Directives

using System;
using ValbeZa.Plugins;

#endregion

namespace ValbeZa.TradingTechnologies.Wrapper
{
    class TradeUpdatedArgs : EventArgs
    {
        public TradeUpdateType Type { get; set; }
        public DatafeedPosition Position{ get; set; }
        public TradingOrderState OrderState{ get; set; }
        public OrderChangedEventArgs OrderChangedEventArgs { get; set; }
    }

    internal enum TradeUpdateType
    {
        NewOrder,
        Order,
        Position
    }	
}
