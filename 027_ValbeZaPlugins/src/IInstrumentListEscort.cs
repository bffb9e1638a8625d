/*
 * A disposable control with a settable instrument list, read-only selected instrument, list name
 * and symbol, and Minimize.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface IInstrumentListEscort : IControl, IDisposable
    {
        IInstrumentsList SelectedInstrumentList { get; set; }
        Instrument SelectedInstrument { get; }
        string SelectedInstrumentListName { get; }
        string SelectedSymbol { get; }
        void Minimize();
    }
}
