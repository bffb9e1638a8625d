/*
 * Declares a Log extension on Stopwatch that takes a category, a message format and a restart
 * flag.
 */
using System.Diagnostics;

namespace ValbeZa.Helper.Extensions
{
    public static class StopwatchExtensions
    {
        public static void Log(this Stopwatch watch, string category, string messageFormat, bool restart = true)
        {
        }
    }
}
