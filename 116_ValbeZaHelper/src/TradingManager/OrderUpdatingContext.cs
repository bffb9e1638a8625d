/*
 * A plain mutable holder for an update action and two flags, satisfying IOrderUpdatingContext,
 * with the debugger showing all three values on one line.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
	[System.Diagnostics.DebuggerDisplay("Action = {Action}, IsManualSubmit = {IsManualSubmit}, Canceled = {Canceled}")]
    public class OrderUpdatingContext : IOrderUpdatingContext
    {
        #region Implementation of IOrderUpdatingContext

        public OrderUpdatingAction Action { get; set; }
        public bool IsManualSubmit { get; set; }
        public bool Canceled { get; set; }
        #endregion
    }
}
