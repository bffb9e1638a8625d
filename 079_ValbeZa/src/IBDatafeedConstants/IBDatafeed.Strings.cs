/*
 * Groups string lookups under three namespaces: WhatToShow holds three upper-case request tokens,
 * DataTypes exposes a single property and Defaults declares no members.
 */
namespace IBDatafeedConstants
{
    internal static class WhatToShow
    {
        /// <summary>
        /// These are plain static fields rather than const or readonly, so any assignment changes
        /// the value that every later reader sees.
        /// </summary>
        public static string Trades = "TRADES";
        public static string Midpoint = "MIDPOINT";
        public static string BidAsk = "BID_ASK";
    }
}

namespace IBDatafeedFilters
{
    internal static class DataTypes
    {
        public static string All {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
    }
}

namespace IBDatafeedInit
{
    internal static class Defaults { }
}
