using System;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Represents an argument of event DatafeedOrderFilled
	/// </summary>
	public class DatafeedOrderEventArgs : EventArgs
	{
		#region Properties

		/// <summary>
		/// Order state object
		/// </summary>
		public readonly TradingOrderState OrderState;

	    /// <summary>
        /// If this field is true, then order is recovered and should be not processed as new ones
	    /// </summary>
	    public readonly bool IsRecovered;
	    #endregion
        
		#region Constructors and destructor

        /// <summary>
        /// Defaults to not recovered, so the order is handled as a new one.
        /// </summary>
        public DatafeedOrderEventArgs(TradingOrderState orderState)
            : this(orderState, false) { }

	    /// <summary>
	    /// Initializes a new instance of the <see cref="DatafeedOrderEventArgs"/> class.
	    /// </summary>
		/// <param name="orderState">The order state.</param>
	    public DatafeedOrderEventArgs(TradingOrderState orderState, bool isRecovered)
	    {
	        // IsRecovered marks an order restored from earlier state, so handlers should not act
	        // on it as a fresh event.
	        OrderState = orderState;
	        IsRecovered = isRecovered;
	    }

		#endregion
	}
}
