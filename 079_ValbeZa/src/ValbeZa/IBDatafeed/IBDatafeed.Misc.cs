/*
 * Gives PriceIncrement value equality on LowEdge and Increment, so ContractCache's rule sets hold
 * each pair once.
 */
using System.Collections.Generic;
using IBApi;

namespace ValbeZa.IBDatafeed
{
    public class PriceIncrementComparer : IEqualityComparer<PriceIncrement>
    {
        /// <summary>
        /// One shared instance; it is a plain static field, so assigning it replaces the comparer
        /// for later callers.
        /// </summary>
        public static PriceIncrementComparer Comparer = new PriceIncrementComparer();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Equals(PriceIncrement x, PriceIncrement y) {
            if (ReferenceEquals(x, y))
                return true;
            // Two nulls are caught by ReferenceEquals above; one null against a non-null instance
            // is unequal.
            return x != null && y != null && x.LowEdge == y.LowEdge && x.Increment == y.Increment;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetHashCode(PriceIncrement obj) {
            // The multiplication binds tighter than ^, so this computes (LowEdge hash × 31) XOR
            // Increment hash; a null obj throws.
            return obj.LowEdge.GetHashCode() * 31 ^ obj.Increment.GetHashCode();
        }
    }

    public static class TwsVersions { }
}
