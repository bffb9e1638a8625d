/*
 * Datafeed that checks whether one instrument may be traded and lists every allowed instrument.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins.Instruments
{
    public interface IDatafeedTradableInstrumentsProvider : IDatafeed
    {
        bool IsInstrumentAllowedToTrade(IInstrument instrument);
        IEnumerable<IInstrument> GetAllowedInstruments();
    }
}
