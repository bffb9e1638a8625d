/*
 * Returns a recovery result as either an exception or lists of good and broken orders.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public class RecoveredOrdersState
    {
        private readonly List<RecoveredOrder> orders;
        private readonly List<RecoveredOrder> brokenOrders;
        private readonly Exception exception;

        public IList<RecoveredOrder> BrokenOrders => brokenOrders;
        public IList<RecoveredOrder> Orders => orders;
        public Exception Exception => exception;

        /// <summary>
        /// Orders and BrokenOrders stay null in this case, so callers check Exception first.
        /// </summary>
        public RecoveredOrdersState(Exception ex)
        {
            exception = ex;
        }

        public RecoveredOrdersState(IList<RecoveredOrder> orders, IList<RecoveredOrder> brokenOrders = null)
        {
            // The input lists are copied, and a null input becomes an empty list.
            this.orders = new List<RecoveredOrder>(orders ?? new RecoveredOrder[0]);
            this.brokenOrders = new List<RecoveredOrder>(brokenOrders ?? new RecoveredOrder[0]);
        }
    }
}
