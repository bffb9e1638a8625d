using System;
using ValbeZa.Plugins;

namespace ValbeZa.OrderStream.Indicators
{
    /// <summary>
    /// Raised when ticks changed the order-stream bars of an instrument: AddedBars new bars, 0 when
    /// only the last bar changed.
    /// </summary>
    public class OrderStreamBarsUpdateEventArgs : EventArgs
    {
        public IInstrument Instrument { get; }
        public int AddedBars { get; }

        public OrderStreamBarsUpdateEventArgs(IInstrument instrument, int addedBars)
        {
            Instrument = instrument;
            AddedBars = addedBars;
        }
    }
}
