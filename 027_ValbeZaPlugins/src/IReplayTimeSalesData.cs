/*
 * Exposes one event that delivers time-and-sales data as TimeSalesEventArgs.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface IReplayTimeSalesData
    {
        event EventHandler<TimeSalesEventArgs> NewTimeSales;
    }
}
