namespace ValbeZa.Plugins
{
    using System;

    /// <summary>
    /// One connected datafeed instance created by an IDatafeedManager for one AccountConnection;
    /// capabilities are added through the other IDatafeed* interfaces.
    /// </summary>
    public interface IDatafeed : IPluginResource, IDatafeedConnection
    {
        string Name { get; }

        IDatafeedManager DatafeedManager { get; }

        AccountConnection AccountConnection { get; }

        /// <summary>
        /// Datafeed notify core\user about aggregated requests count overflow - it must not proceed and by limited
        /// raise this event
        /// </summary>
        event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;
    }
}
