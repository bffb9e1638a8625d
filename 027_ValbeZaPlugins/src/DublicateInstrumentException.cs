using System;
using System.Runtime.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Exception that generated when we try to add instrument, but there's similar instrument in the index already
	/// </summary>
	public class DublicateInstrumentException : Exception
    {
        #region Properties

        /// <summary>
        /// Instrument object that we trying to add to the index
        /// </summary>
        public IInstrument Instrument { get; protected set; }
        /// <summary>
        /// Instrument object that is similar to the instrument we trying to add to the index
        /// </summary>
        public IInstrument Dublicate { get; protected set; }

        #endregion

        #region Constructor



        /// <summary>
        /// Both the instrument being added and the one already in the index are kept, so a handler
        /// can inspect or report the two side by side.
        /// </summary>
        public DublicateInstrumentException(IInstrument instrument, IInstrument dublicate)
            : base()
        {
            Instrument = instrument;
            Dublicate = dublicate;
        }

        public DublicateInstrumentException(IInstrument instrument, IInstrument dublicate, string message)
            : base(message)
        {
            Instrument = instrument;
            Dublicate = dublicate;
        }

        public DublicateInstrumentException(IInstrument instrument, IInstrument dublicate, string message, Exception inner)
            : base(message, inner)
        {
            Instrument = instrument;
            Dublicate = dublicate;
        }

        /// <summary>
        /// Serialization constructor: only the base exception state is restored here, so Instrument
        /// and Dublicate are not filled in on this path.
        /// </summary>
        protected DublicateInstrumentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
