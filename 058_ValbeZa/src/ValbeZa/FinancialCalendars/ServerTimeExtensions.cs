using System;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.FinancialCalendars
{
    internal static class ServerTimeExtensions
    {
        /// <summary>
        /// The program's time (the core's time source, checked against the time server), in local time.
        /// </summary>
        public static DateTime ServerWorldTimeNow(this Control control)
        {
            return Core.Instance?.Time?.Now() ?? DateTime.Now;
        }
    }
}
