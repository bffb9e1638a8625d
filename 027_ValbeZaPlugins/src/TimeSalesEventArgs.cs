using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Event args for the TimeAndSale event.
    /// </summary>
    public class TimeSalesEventArgs : EventArgs
    {
        /// <summary>
        /// The Time and Sale data
        /// </summary>
        public readonly TimeAndSalesData TimeAndSalesItem;

        public TimeSalesEventArgs(TimeAndSalesData data)
        {
            // Stores the data as passed in; null is not rejected.
            TimeAndSalesItem = data;
        }
    }
}
