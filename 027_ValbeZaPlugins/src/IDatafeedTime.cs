/*
 * Datafeed resource giving the current time for a given instrument.
 */
namespace ValbeZa.Plugins
{
    using System;

    public interface IDatafeedTime : IDatafeed
    {
        DateTime Now(Instrument instrument);
    }
}
