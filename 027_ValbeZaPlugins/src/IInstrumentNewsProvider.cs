/*
 * Plugin contract that asynchronously returns a news page address for a given instrument.
 */
using System;
using System.Threading.Tasks;

namespace ValbeZa.Plugins
{
    public interface IInstrumentNewsProvider : IPlugin
    {
        Task<Uri> GetInstrumentNewsUrlAsync(IInstrument instrument);
    }
}
