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

        public string Symbol
        {
            get { return Instrument != null ? Instrument.Symbol : null; }
        }

        /// <summary>
        /// Two are equal when they carry the same instrument, so a list finds an entry again by a new one.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as SInstrumentEventArgs;
            return other != null && Equals(Instrument, other.Instrument);
        }

        public override int GetHashCode()
        {
            return Instrument != null ? Instrument.GetHashCode() : 0;
        }

        /// <summary>
        /// The symbol, as a list shows the entry.
        /// </summary>
        public override string ToString()
        {
            return Symbol ?? string.Empty;
        }
    }
}
