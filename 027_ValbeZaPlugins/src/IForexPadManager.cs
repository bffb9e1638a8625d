/*
 * Plugin that builds a forex pad ticker for a given instrument.
 */
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public interface IForexPadManager : IPlugin
    {
        IForexPadTicker CreateForexPadTicker(IInstrument instrument);
    }
}
