/*
 * Extends an options task request with a settable IBApi Contract.
 */
using ValbeZa.Helper;
using IBApi;

namespace OptionsTasks;

internal sealed class ContractOptionsRequest : OptionsTaskRequest
{
	public Contract Contract { get; set; }
}
