/*
 * Builds a value key from five fields of an IB Contract so that different Contract objects with
 * the same symbol, exchange, currency, security type and last trade date or contract month match
 * in hashed collections. Every field is copied once at construction and never changes afterwards.
 */
using System;
using IBApi;

namespace ContractKeys
{
    internal sealed class ContractKey : IEquatable<ContractKey>
    {
        private readonly string symbol;
        private readonly string exchange;
        private readonly string currency;
        private readonly string secType;
        private readonly string expiry;

        public string Symbol
        {
            get { return symbol; }
        }

        public string Exchange
        {
            get { return exchange; }
        }

        public string Currency
        {
            get { return currency; }
        }

        public string SecType
        {
            get { return secType; }
        }

        public string Expiry
        {
            get { return expiry; }
        }

        internal ContractKey(Contract contract)
        {
            // Null fields become empty, so a contract with a null exchange matches one whose
            // exchange is empty.
            symbol = contract.Symbol ?? string.Empty;
            exchange = contract.Exchange ?? string.Empty;
            currency = contract.Currency ?? string.Empty;
            secType = contract.SecType ?? string.Empty;
            expiry = contract.LastTradeDateOrContractMonth ?? string.Empty;
        }

        public override int GetHashCode()
        {
            // XOR of the five string hashes; fields are never null here, so the null branches do
            // not apply. Swapping values between two fields gives the same hash, and only Equals
            // tells such keys apart.
            return (symbol != null ? symbol.GetHashCode() : 0) ^ (exchange != null ? exchange.GetHashCode() : 0) ^
                   (currency != null ? currency.GetHashCode() : 0) ^ (secType != null ? secType.GetHashCode() : 0) ^
                   (expiry != null ? expiry.GetHashCode() : 0);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ContractKey);
        }

        public bool Equals(ContractKey obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            // String comparison is ordinal and case-sensitive, so SMART and smart are different
            // keys.
            if (!Equals(symbol, obj.symbol))
            {
                return false;
            }
            if (!Equals(exchange, obj.exchange))
            {
                return false;
            }
            if (!Equals(currency, obj.currency))
            {
                return false;
            }
            if (!Equals(secType, obj.secType))
            {
                return false;
            }
            if (!Equals(expiry, obj.expiry))
            {
                return false;
            }
            return true;
        }
    }
}
