/*
 * Holds one trading order's state, its pending, cancelled and rejected flags, and its creation and
 * modification times, all as public mutable fields.
 */
using System;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace TradingOrderTracking {
    internal class OrderStateRecord {
        public ValbeZa.Plugins.TradingOrderState OrderState;
        public bool IsPending;
        public System.DateTime CreatedTime;
        public bool IsCancelled;
        public bool IsRejected;
        public System.DateTime ModifiedTime;

        /// <summary>
        /// The flags start false and ModifiedTime starts at DateTime.MinValue until callers assign
        /// them.
        /// </summary>
        public OrderStateRecord(ValbeZa.Plugins.TradingOrderState orderState, System.DateTime createdTime) {
            OrderState = orderState;
            CreatedTime = createdTime;
        }
    }
}
