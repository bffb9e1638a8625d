using System;

namespace ValbeZa.Plugins
{
    public class SInstrumentEventArgs : EventArgs
    {
        /// <summary>
        /// The instrument of this ValbeZa instance
        /// </summary>
        public readonly Instrument Instrument;

        public SInstrumentEventArgs(IInstrument instrument)
        {
            // The cast throws InvalidCastException unless the argument is the concrete Instrument
            // type.
            Instrument = (Instrument)instrument;
        }
    }
}
