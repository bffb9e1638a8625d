/*
 * Defines the snapshot that ContractCache serializes and deserializes. It holds three arrays:
 * contracts, wrapped contract details and market rules. Each array is exposed as a public
 * read-write property over a private field, because XmlSerializer reads and writes only public
 * members.
 */
using System;
using System.Xml.Serialization;
using IBApi;

namespace ValbeZa.IBDatafeed
{
    [Serializable]
    public sealed class ContractsSaveState
    {
        Contract[] contracts;
        CachedContract[] contractsDetails;
        CachedMarketRule[] marketRules;

        /// <summary>
        /// Serialized as a wrapping element named after the property. If that element is absent,
        /// the setter never runs and the property stays null, which Load handles.
        /// </summary>
        [XmlArray]
        public Contract[] Contracts {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.contracts;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.contracts = value;
            }
        }


        [XmlArray]
        public CachedContract[] ContractsDetails {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.contractsDetails;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.contractsDetails = value;
            }
        }

        [XmlArray]
        public CachedMarketRule[] MarketRules {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.marketRules;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.marketRules = value;
            }
        }
    }
}
