/*
 * Exposes one fixed GUID as the default trading pad identifier.
 */
using System;

namespace TradingPadIdentifiers
{
    internal static class TradingPadIdentifiers2
    {
        public static readonly Guid DefaultTradingPadId = new Guid("FE5028DE-72AC-41bc-8AFD-61F91E2956A2");
    }
}
