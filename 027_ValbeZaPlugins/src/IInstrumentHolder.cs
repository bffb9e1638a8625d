/*
 * Accepts an instrument, optionally with a time frame, and exposes a Closed event.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface IInstrumentHolder
    {
        event System.EventHandler Closed;

        void SetInstrument(Instrument instrument);

        void SetInstrument(Instrument instrument, TimeFrame timeFrame);
    }
}
