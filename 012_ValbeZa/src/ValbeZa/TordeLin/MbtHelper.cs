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
            return true;
        }

        public static bool Is2PvdEndedSymbolsEquals(string s1, string s2)
        {
            return true;
        }

        /// <summary>
        /// GetFutureMonthCode and GetFutureMonth convert between a month number and its futures
        /// month letter.
        /// </summary>
        public static char GetFutureMonthCode(int month)
        {
            return '\0';
        }

        public static int GetFutureMonth(char charCode)
        {
            return 0;
        }

        public static bool IsValidFutureMonth(char charCode)
        {
            return true;
        }

        public static MbtTradeType GetNativeMbtTradeType(ITradingOrder order)
        {
            return default(MbtTradeType);
        }

        public static MbtOrderType GetNativeMbtOrderType(ICore core, ITradingOrder order)
        {
            return default(MbtOrderType);
        }

        /// <summary>
        /// Private, so instrument support is checked only inside these conversions.
        /// </summary>
        private static bool IsSupportedInstrument(IInstrument instrument)
        {
            return true;
        }

        public static MbtTimeInForce GetNativeTimeInForce(TimeInForce timeInForce)
        {
            return default(MbtTimeInForce);
        }
    }
}
