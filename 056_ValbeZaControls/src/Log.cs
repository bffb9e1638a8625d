using System;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Writes the controls' errors to the core's log.
    /// </summary>
    internal static class Log
    {
        public static void Error(string source, Exception exception)
        {
            Core.Instance?.Log?.Info(InfoLogLevel.Error, source, "{0}", exception);
        }
    }
}
