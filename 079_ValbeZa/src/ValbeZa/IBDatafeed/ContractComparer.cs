using System.Collections.Generic;
using IBApi;

namespace ValbeZa.IBDatafeed
{
    /// <summary>
    /// Compares contracts by their fields rather than by reference: FullComparer by id, symbol,
    /// security type, expiry, strike, right, multiplier, exchange, currency and local symbol.
    /// </summary>
    public sealed class ContractComparer : IEqualityComparer<Contract>
    {
        public static readonly ContractComparer FullComparer = new ContractComparer();

        private static object[] Fields(Contract c)
        {
            return new object[] { c.ConId, c.Symbol, c.SecType, c.LastTradeDateOrContractMonth, c.Strike, c.Right, c.Multiplier, c.Exchange, c.Currency, c.LocalSymbol };
        }

        public bool Equals(Contract x, Contract y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            var a = Fields(x);
            var b = Fields(y);
            for (var i = 0; i < a.Length; i++)
                if (!object.Equals(a[i], b[i]))
                    return false;
            return true;
        }

        public int GetHashCode(Contract obj)
        {
            var hash = 17;
            foreach (var field in Fields(obj))
                hash = hash * 31 + (field?.GetHashCode() ?? 0);
            return hash;
        }
    }
}
