using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Arguments of events IOrdersGroup.Changed
    /// </summary>
    public class OrdersGroupChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Actions, which could be performed by IOrdersGroup
        /// </summary>
        public enum Action
        {
            /// <summary>
            /// Group was changed (in case of OCA group it could be changed number of partial fills)
            /// </summary>
            Changed,
            /// <summary>
            /// The order was added
            /// </summary>
            OrderAdded,
            /// <summary>
            /// The order was removed
            /// </summary>
            OrderRemoved,
            /// <summary>
            /// The group was removed
            /// </summary>
            GroupRemoved
        }

        /// <summary>
        /// The changed IOrdersGroup object
        /// </summary>
        public readonly IOrdersGroup OrdersGroup;

        /// <summary>
        /// The type of change action
        /// </summary>
        public readonly Action ChangedAction;

        /// <summary>
        /// If an order was added or removed - it will contain the order object (otherwise - null)
        /// </summary>
        public readonly ITradingOrder Order;

        /// <summary>
        /// Initializes a new instance of the <see cref="OrdersGroupChangedEventArgs"/> class.
        /// </summary>
        /// <param name="ordersGroup">The orders group.</param>
        /// <param name="changedAction">The changed action.</param>
        /// <param name="order">The order.</param>
        public OrdersGroupChangedEventArgs(IOrdersGroup ordersGroup, Action changedAction, ITradingOrder order)
        {
            // Order is meaningful only for OrderAdded and OrderRemoved; for Changed and
            // GroupRemoved callers pass null.
            OrdersGroup = ordersGroup;
            ChangedAction = changedAction;
            Order = order;
        }

    }
}
