/*
 * Groups helpers for Usx checks, simulation accounts, expiry dates and order sizes, some of them
 * extension methods on IInstrument. As shown, every method returns a fixed value without reading
 * its arguments: null from the bool? and string methods, true from IsSimulationAccount and
 * IsComulativeIndex, 0 from the int and double methods, and default(DateTime) from ParseExpiry.
 */
using System;
using System.Runtime.CompilerServices;
using InstrumentExpiryMode = ValbeZa.Plugins.InstrumentExpiryMode;

namespace ValbeZa.Plugins
{
    public static class InstrumentHelper
    {
        public const char ComulativeIndexSymbolPrefix = '^';

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool? IsUsx(this IInstrument instrument, IDatafeedManager datafeedManager)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool? IsNotUsx(this IInstrument instrument, IDatafeedManager datafeedManager)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsSimulationAccount(IDatafeedManager datafeedManager)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsComulativeIndex(this IInstrument instrument)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetExpiryWeek(this IInstrument instrument)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetExpiryWeek(DateTime expiry)
        {
            return 0;
        }

        /// <summary>
        /// Omitted arguments mean Month mode and ui true. Optional values are compiled into each
        /// call site, so a change to them reaches callers only when those callers are rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExpiryString(DateTime expiry, InstrumentExpiryMode expiryMode = InstrumentExpiryMode.Month, bool ui = true)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExpiryString(this IInstrument instrument, bool ui = true)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ParseExpiry(string text, InstrumentExpiryMode expiryMode)
        {
            return default(DateTime);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetOrderSizeMagnifier(IAccount account, IInstrument instrument, int quantity)
        {
                return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetBrokerOrderSize(IAccount account, IInstrument instrument, int quantity)
        {
            return 0;
        }
    }
}
