/*
 * Datafeed manager that offers instrument lists, tells whether any were found, and raises
 * InstrumentListChanged with the new lists.
 */
namespace ValbeZa.Plugins
{
    using System;
    using System.Collections.Generic;

    public interface IDynamicInstrumentListProvider : IDatafeedManager
    {
        bool InstrumentsListsFound { get; }

        IEnumerable<IInstrumentsList> Lists { get; }

        event EventHandler<IEnumerable<IInstrumentsList>> InstrumentListChanged;
    }
}
