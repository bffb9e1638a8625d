/*
 * Keeps IBApi contracts and their details in memory, keyed by contract id (ConId), and persists
 * them as XML through the core's permanent cache. AddContractDetails fills the contract and detail
 * maps together. Load reads a saved ContractsSaveState back through the configured expiry, and
 * Save writes all three persisted maps out under a key built from the datafeed name. Lookups go by
 * ConId, or through FindContracts by symbol, exchange and security type when a contract has no
 * ConId. Load and Save return at once when no cache was found at construction.
 */
using ValbeZa.Plugins;
using ValbeZa.IBDatafeed;
using IBApi;
using InstrumentIndex;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.IBDatafeed
{
    public static class ContractExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsBag(this Contract c) {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string[] AvailableExchanges(this ContractDetails cd) {
            return null;
        }
    }
}

namespace IBDatafeedCaching
{
    internal sealed class ContractCache
    {
        /// <summary>
        /// Both maps are keyed by ConId. AddContractDetails writes to both, but Load can also fill
        /// contracts alone from the saved Contracts array, so a ConId may have a contract and no
        /// details.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<Int32, Contract> contracts;
        readonly System.Collections.Generic.Dictionary<Int32, ContractDetails> details;
        /// <summary>
        /// Keyed by whole Contract objects through ContractComparer.FullComparer, so lookups follow
        /// that comparer rather than Contract's own equality.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<Contract, HashSet<InstrumentKey>> marketRuleIds;
        /// <summary>
        /// Load fills this by saved rule Id, with PriceIncrementComparer, so increments with the
        /// same LowEdge and Increment are stored once per Id.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<int, HashSet<PriceIncrement>> priceIncrements;
        readonly IPermanentCache cache;
        /// <summary>
        /// Built in the constructor as "IBContracts_" plus the datafeed name, so each datafeed
        /// reads and writes its own cache entry.
        /// </summary>
        readonly string cacheKey;
        readonly CacheExpiry expiry;
        readonly ValbeZa.Plugins.Configuration.ValbeZaMarketRules marketRules;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsReady() {
            return this.cache != null;
        }

        string CacheFolderPath {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }

        CacheExpiry Expiry {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.expiry;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ContractCache(IDatafeed datafeed) {
            this.contracts = new System.Collections.Generic.Dictionary<Int32, Contract>();
            this.details = new System.Collections.Generic.Dictionary<Int32, ContractDetails>();
            this.marketRuleIds = new System.Collections.Generic.Dictionary<Contract, HashSet<InstrumentKey>>(ContractComparer.FullComparer);
            this.priceIncrements = new System.Collections.Generic.Dictionary<Int32, HashSet<PriceIncrement>>();
            // The core's permanent cache keeps the contracts between runs, one entry per datafeed.
            this.cache = datafeed?.DatafeedManager?.Core?.Cache;
            this.cacheKey = "IBContracts_" + datafeed?.Name;
            // Seven days, handed to cache.Get through Expiry on every Load.
            this.expiry = new CacheExpiryInDays(7);
        }

        public void AddContractDetails(ContractDetails cd) {
            // A null Contract throws on the next line; a later call with the same ConId replaces
            // both entries.
            var contract = cd.Contract;
            this.contracts[contract.ConId] = contract;
            this.details[contract.ConId] = cd;
        }

        public void AddPriceIncrements(Int32 tickerID, PriceIncrement[] ls) {
        }

        System.Collections.Generic.IEnumerable<PriceIncrement> GetPriceIncrements(Int32 tickerID) {
            return null;
        }

        public bool HasDetails(Int32 tickerID) {
            // Checks the details map, whose keys are ConIds.
            return this.details.ContainsKey(tickerID);
        }

        public bool IsCached(Contract c) {
            // Example: ConId 0, Symbol "aapl", Exchange null, SecType "STK" becomes
            // FindContracts("aapl", "", "STK"), which matches a cached "AAPL"/"SMART"/"STK"
            // because the empty exchange skips that test and the comparisons ignore case.
            return c.ConId != 0 ? this.contracts.ContainsKey(c.ConId) : System.Linq.Enumerable.Any(this.FindContracts(c.Symbol, c.Exchange ?? "", c.SecType ?? ""));
        }

        public double GetTickSize(Contract c, Double price, IInstrument instrument = null) {
            return 0;
        }

        double GetTickSizeFromRules(IEnumerable<InstrumentKey> ruleIds, string exchange, double price) {
            return 0;
        }

        public System.Collections.Generic.ICollection<InstrumentKey> GetMarketRuleIds(Contract b) {
            return null;
        }

        public Contract GetContract(Int32 conid) {
            Contract contract;
            // Returns null when the ConId is not cached.
            return this.contracts.TryGetValue(conid, out contract) ? contract : null;
        }

        public bool TryGetDetails(Int32 conid, out ContractDetails contractDetails) => this.details.TryGetValue(conid, out contractDetails);

        public bool HasContract(Int32 conid) {
            return this.contracts.ContainsKey(conid);
        }

        public ContractDetails GetDetails(Int32 conid) {
            ContractDetails contractDetails;
            // Returns null when the ConId has no details.
            return this.details.TryGetValue(conid, out contractDetails) ? contractDetails : null;
        }

        static System.Xml.Serialization.XmlSerializer CreateSerializer() {
            // Builds a new serializer on every call; Load and Save each make their own.
            return new System.Xml.Serialization.XmlSerializer(typeof(ContractsSaveState));
        }

        /// <summary>
        /// Reads the contracts saved by an earlier run, unless the saved entry has expired.
        /// </summary>
        public void Load() {
            if (!this.IsReady())
                return;
            // Expiry is passed so that cache.Get applies the seven-day limit.
            using (var stream = this.cache.Get(this.cacheKey, this.Expiry))
            {
                if (stream == null)
                    return;
                // The cast throws if the stream holds XML of another root type.
                var state = (ContractsSaveState)CreateSerializer().Deserialize(stream);
                // An array missing from the XML stays null after deserializing, so each loop
                // treats null as empty.
                foreach (var contract in state.Contracts ?? new Contract[0])
                    this.contracts[contract.ConId] = contract;
                // Runs after the Contracts loop, so the Contract inside a detail entry overwrites
                // a saved Contract with the same ConId.
                foreach (var cached in state.ContractsDetails ?? new CachedContract[0])
                    this.AddContractDetails(cached.ContractDetails);
                foreach (var rule in state.MarketRules ?? new CachedMarketRule[0])
                    this.priceIncrements[rule.Id] = new HashSet<PriceIncrement>(rule.Rules ?? new PriceIncrement[0], PriceIncrementComparer.Comparer);
            }
        }

        public void Save() {
            if (!this.IsReady())
                return;
            // Copies each map into an array at this moment, so later changes to the maps are not
            // part of the saved snapshot.
            var state = new ContractsSaveState
            {
                Contracts = System.Linq.Enumerable.ToArray(this.contracts.Values),
                ContractsDetails = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(this.details.Values, cd => new CachedContract { ContractDetails = cd })),
                MarketRules = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(this.priceIncrements, pair => new CachedMarketRule { Id = pair.Key, Rules = System.Linq.Enumerable.ToArray(pair.Value) })),
            };
            using (var stream = new System.IO.MemoryStream())
            {
                CreateSerializer().Serialize(stream, state);
                // Rewinds after writing, so a reader of the stream starts at the serialized XML
                // and not at its end.
                stream.Position = 0;
                this.cache.Set(this.cacheKey, stream);
            }
        }

        public System.Collections.Generic.IEnumerable<Contract> FindContracts(string symbol, string exchange = "", string securityType = "") {
            // Where is deferred: the filter runs on enumeration and sees the map as it is then,
            // and adding contracts while enumerating makes the Dictionary throw.
            return System.Linq.Enumerable.Where(this.contracts.Values, c =>
                string.Equals(c.Symbol, symbol, StringComparison.OrdinalIgnoreCase) &&
                (exchange == "" || string.Equals(c.Exchange, exchange, StringComparison.OrdinalIgnoreCase)) &&
                (securityType == "" || string.Equals(c.SecType, securityType, StringComparison.OrdinalIgnoreCase)));
        }

        static HashSet<InstrumentKey> CollectMarketRuleIds(ContractDetails cd, HashSet<InstrumentKey> ruleIds = null) {
            return null;
        }
    }
}
