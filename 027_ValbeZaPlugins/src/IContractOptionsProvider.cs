/*
 * Gives the contract options available for a given instrument, as a sequence.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface IContractOptionsProvider
    {
        IEnumerable<ContractOption> GetContractOptions(IInstrument instrument);
    }
}
