using System;
using System.Diagnostics;

namespace ValbeZa.API.Controls
{
    /// <summary>
    /// Error reporting of the API windows.
    /// </summary>
    internal static class WorkspaceHelper
    {
        /// <summary>
        /// Writes the exception, with its stack trace, to the trace listeners (the log).
        /// </summary>
        public static void GenerateExceptionReport(Exception exception)
        {
            Trace.TraceError(exception.ToString());
        }
    }
}
