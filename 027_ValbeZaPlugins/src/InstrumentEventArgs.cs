#region Using declarations

using System;

#endregion // using

#region namespaces

using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
    /// <summary>   Instrument event arguments. </summary>
    public class InstrumentEventArgs : EventArgs
    {
        /// <summary>   Das Instrument. </summary>
        private readonly IInstrument instrument;

        /// <summary>   Gets the instrument. </summary>
        /// <value> The instrument. </value>
        public IInstrument Instrument
        {
            get { return instrument; }
		}
        /// <summary>   Initializes a new instance of the InstrumentEventArgs class. </summary>
        /// <param name="instrument">   The instrument. </param>
        public InstrumentEventArgs(IInstrument instrument)
        {
            this.instrument = instrument;
        }
    }
}
#endregion // namespaces
