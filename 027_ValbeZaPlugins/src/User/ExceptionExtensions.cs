using System;

namespace ValbeZa.Plugins.User
{
    /// <summary>
    /// Writes an exception to a core's log.
    /// </summary>
    public static class ExceptionExtensions
    {
        public static void DumpToLog(this Exception ex, ICore core, string message, LogSeverity severity = LogSeverity.WarnUser)
        {
            core?.LogException(message, ex, ExceptionType.WarnUser);
        }
    }
}
