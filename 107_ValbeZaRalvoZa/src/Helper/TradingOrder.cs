using ValbeZa.Helper.TradingManager;
using ValbeZa.Plugins;

namespace ValbeZa.RalvoZa.Helper
{
    /// <summary>
    /// What a broker's order message asks for.
    /// </summary>
    internal enum OrderAction
    {
        SubmitOrder,
        ReplaceOrder,
        CancelOrder
    }

    /// <summary>
    /// An order as a broker's message names it: its account, instrument, number and type, for the action asked.
    /// </summary>
    internal class TradingOrder : Order
    {
        public OrderAction Action { get; }

        public TradingOrder(OrderAction action, IAccount account, Instrument instrument, string orderNumber, OrderType type)
        {
            Action = action;
            Account = account;
            Instrument = instrument;
            OrderNumber = orderNumber;
            Type = type;
        }
    }
}
