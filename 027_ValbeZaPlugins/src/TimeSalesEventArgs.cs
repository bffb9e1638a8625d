using System;
using ValbeZa.API;
using ValbeZa.BusinessObjectInterfaces;
using ValbeZa.DatafeedProviders;
using ValbeZa.Plugins.Brokers.ReplayMaster;
using ValbeZa.UserInput;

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
