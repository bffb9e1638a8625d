using ValbeZa.EODScreener;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Writes the screener's notes to the core's log.
    /// </summary>
    internal static class Log
    {
        public static void Print(string text)
        {
            PluginEntryPoint.Core?.Log?.Info(InfoLogLevel.Info, LogSources.EODScreener, text);
        }
    }
}
