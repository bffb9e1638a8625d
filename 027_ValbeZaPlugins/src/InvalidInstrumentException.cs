/*
 * Carries the instrument that was not valid for a task. The three public constructors differ only
 * in message and inner exception, and each stores the instrument for the Instrument property.
 */
using System;
using System.Runtime.Serialization;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Exception that occurs when an IInstrument object is not valid for a particular task.
    /// </summary>
    public class InvalidInstrumentException : Exception
    {
        readonly IInstrument instrument;

        public IInstrument Instrument
        {
            get { return instrument; }
        }

        public InvalidInstrumentException(IInstrument instrument) : base("Invalid instrument specified.")
        {
            this.instrument = instrument;
        }

        public InvalidInstrumentException(IInstrument instrument, string message) : base(message)
        {
            this.instrument = instrument;
        }

        public InvalidInstrumentException(IInstrument instrument, string message, Exception inner) : base(message, inner)
        {
            this.instrument = instrument;
        }

        /// <summary>
        /// This constructor restores only the base Exception data and does not set instrument, so
        /// Instrument is null on an object built by it.
        /// </summary>
        protected InvalidInstrumentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
