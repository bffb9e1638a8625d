/*
 * A mutable record of one order's state, three flags and two timestamps; the constructor fills
 * only the state and creation time.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace TradingOrders {
    internal class OrderStateRecord
    {
        public TradingOrderState State;
        public bool IsPending;
        public DateTime CreatedAt;
        public bool IsClosed;
        public bool IsArchived;
        /// <summary>
        /// Starts as DateTime.MinValue, and the flags as false, until code outside the constructor
        /// assigns them.
        /// </summary>
        public DateTime LastChangedAt;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OrderStateRecord(TradingOrderState state, DateTime createdAt)
        {
            State = state;
            CreatedAt = createdAt;
        }
    }
}
