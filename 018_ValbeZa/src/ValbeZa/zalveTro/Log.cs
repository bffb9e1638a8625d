using System;
using ValbeZa.Plugins;

namespace ValbeZa.zalveTro
{
    /// <summary>
    /// Writes the zalveTro plug-in's errors and warnings to the core's log.
    /// </summary>
    internal static class Log
    {
        public static void Error(string message, Exception exception)
        {
            Core.Instance?.Log?.Info(InfoLogLevel.Error, LogSources.zalveTro, "{0}: {1}", message, exception);
        }

        public static void Warn(string message, Exception exception)
        {
            Core.Instance?.Log?.Info(InfoLogLevel.Warning, LogSources.zalveTro, "{0}: {1}", message, exception);
        }
    }
}
