using System;
using ValbeZa.Plugins;

namespace ValbeZa.InstrumentManager
{
    internal static class InstrumentsCoreExtensions
    {
        /// <summary>
        /// When the user last changed instruments or lists through the core's instrument manager.
        /// </summary>
        public static DateTime GetLastUserInstrumentChangeUtc(this ICore core)
        {
            return (core.InstrumentManager as InstrumentManager)?.LastUserInstrumentChangeUtc ?? DateTime.MinValue;
        }
    }
}
