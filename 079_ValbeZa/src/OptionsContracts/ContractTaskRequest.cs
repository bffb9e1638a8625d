/*
 * Declares a sealed subtype of OptionsTaskRequest with get and set methods typed on the IBApi
 * Contract class, plus a parameterless constructor.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using IBApi;
using ValbeZa.Custom;
using ValbeZa.Helper;

namespace OptionsContracts
{
    internal sealed class ContractTaskRequest : OptionsTaskRequest
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public Contract GetContract() { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public void SetContract(Contract contract) { }

        /// <summary>
        /// Runs only the parameterless OptionsTaskRequest base constructor, since the body adds no
        /// setup of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContractTaskRequest() { }
    }
}
