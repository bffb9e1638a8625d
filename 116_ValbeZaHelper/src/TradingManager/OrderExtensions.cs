using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// An order's state and role read from its fields.
    /// </summary>
    public static class OrderExtensions
    {
        public static bool IsFilled(this ITradingOrder order)
        {
            return order.State == OrderState.Filled;
        }

        public static bool IsPartFilled(this ITradingOrder order)
        {
            return order.State == OrderState.PartFilled;
        }

        public static bool IsCancelled(this ITradingOrder order)
        {
            return order.State == OrderState.Cancelled;
        }

        public static bool IsRejected(this ITradingOrder order)
        {
            return order.State == OrderState.Rejected;
        }

        /// <summary>
        /// An order that opens a trade: it closes no entry order.
        /// </summary>
        public static bool IsEntryOrder(this ITradingOrder order)
        {
            return order.EntryOrder == null;
        }

        /// <summary>
        /// A limit order that closes an entry order's trade.
        /// </summary>
        public static bool IsProfitTakingOrder(this ITradingOrder order)
        {
            return order.EntryOrder != null && order.Type == OrderType.Limit;
        }
    }
}
