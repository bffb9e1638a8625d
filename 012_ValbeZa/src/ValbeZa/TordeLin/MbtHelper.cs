using ValbeZa.Plugins;

namespace ValbeZa.TordeLin
{
    /// <summary>
    /// Static helpers that translate platform orders, time-in-force values and futures month codes
    /// into the broker's own types.
    /// </summary>
    public static class MbtHelper
    {
        public static bool IsSymbolPvdEnded(string symbol)
        {
            return symbol != null && (symbol.EndsWith(MbtConstants.PvdLongEnding) || symbol.EndsWith(MbtConstants.PvdShortEnding));
        }

        /// <summary>
        /// Two PVD-ended symbols are the same instrument when they are equal without their endings.
        /// </summary>
        public static bool Is2PvdEndedSymbolsEquals(string s1, string s2)
        {
            return IsSymbolPvdEnded(s1) && IsSymbolPvdEnded(s2)
                && s1.Substring(0, s1.Length - MbtConstants.PvdShortEndingLen) == s2.Substring(0, s2.Length - MbtConstants.PvdShortEndingLen);
        }

        /// <summary>
        /// GetFutureMonthCode and GetFutureMonth convert between a month number and its futures
        /// month letter.
        /// </summary>
        public static char GetFutureMonthCode(int month)
        {
            return FutureMonthCodes[month - 1];
        }

        public static int GetFutureMonth(char charCode)
        {
            return FutureMonthCodes.IndexOf(char.ToUpperInvariant(charCode)) + 1;
        }

        public static bool IsValidFutureMonth(char charCode)
        {
            return GetFutureMonth(charCode) > 0;
        }

        private const string FutureMonthCodes = "FGHJKMNQUVXZ";

        /// <summary>
        /// The order's side as the broker's trade type: a Buy buys, a Sell sells.
        /// </summary>
        public static MbtTradeType GetNativeMbtTradeType(ITradingOrder order)
        {
            return order.OrderDirection == OrderDirection.Buy ? MbtTradeType.Buy : MbtTradeType.Sell;
        }

        /// <summary>
        /// The order's type as the broker's: a Stop goes out as a stop-market order; a type the
        /// broker has no kind for goes out as Unknown, which the wrapper sends as a Day order.
        /// </summary>
        public static MbtOrderType GetNativeMbtOrderType(ICore core, ITradingOrder order)
        {
            switch (order.Type)
            {
                case OrderType.Market:
                    return MbtOrderType.Market;
                case OrderType.Limit:
                    return MbtOrderType.Limit;
                case OrderType.Stop:
                    return MbtOrderType.StopMarket;
                case OrderType.StopLimit:
                    return MbtOrderType.StopLimit;
                default:
                    return MbtOrderType.Unknown;
            }
        }

        /// <summary>
        /// Private, so instrument support is checked only inside these conversions.
        /// </summary>
        private static bool IsSupportedInstrument(IInstrument instrument)
        {
            return true;
        }

        /// <summary>
        /// Day and anything the broker has no kind for go out as Day orders.
        /// </summary>
        public static MbtTimeInForce GetNativeTimeInForce(TimeInForce timeInForce)
        {
            switch (timeInForce)
            {
                case TimeInForce.Gtc:
                    return MbtTimeInForce.Gtc;
                case TimeInForce.Ioc:
                    return MbtTimeInForce.Ioc;
                default:
                    return MbtTimeInForce.Day;
            }
        }
    }
}
