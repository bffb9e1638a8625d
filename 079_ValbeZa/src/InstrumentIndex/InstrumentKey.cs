/*
 * Key struct pairing a symbol string with an IB Contract for hashed lookups; both parts take part
 * in equality and hashing.
 */
using System;
using IBApi;

namespace InstrumentIndex
{
    internal struct InstrumentKey : IEquatable<InstrumentKey>
    {
        public readonly string SymbolData;
        public readonly Contract Contract;

        public InstrumentKey(string symbolData, Contract contract)
        {
            SymbolData = symbolData;
            Contract = contract;
        }

        public override int GetHashCode()
        {
            // Contract is matched through its own GetHashCode and Equals, so which contracts count
            // as equal depends on that type; a default key hashes to 0.
            return (Contract != null ? Contract.GetHashCode() : 0) ^ (SymbolData != null ? SymbolData.GetHashCode() : 0);
        }

        public override bool Equals(Object obj)
        {
            return obj is InstrumentKey && Equals((InstrumentKey)obj);
        }

        public bool Equals(InstrumentKey other)
        {
            if (!Equals(Contract, other.Contract))
            {
                return false;
            }

            if (!Equals(SymbolData, other.SymbolData))
            {
                return false;
            }

            return true;
        }
    }
}
