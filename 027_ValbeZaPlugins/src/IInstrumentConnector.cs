/*
 * Lists instrument holders and connects a given holder.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface IInstrumentConnector
    {
        IEnumerable<IInstrumentHolder> InstrumentHolders { get; }
        void Connect(IInstrumentHolder instrumentHolder);
    }
}
