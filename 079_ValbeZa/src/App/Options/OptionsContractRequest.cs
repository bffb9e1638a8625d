/*
 * Options task request that adds a settable IBApi Contract to its base type.
 */
using IBApi;
using ValbeZa.Helper;

namespace App.Options
{
    internal sealed class OptionsContractRequest : OptionsTaskRequest
    {
        public Contract Contract { get; set; }
    }
}
