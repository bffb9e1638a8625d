using System;
using System.IO;
using ValbeZa.Plugins;

namespace ValbeZa.Core.Audit
{
    /// <summary>
    /// Reports a problem a service handled itself: to the core's log, and, when an error report is
    /// asked for, into a report file in the logs folder.
    /// </summary>
    internal sealed class ErrorReportingService
    {
        public bool CreateErrorReport { get; set; } = true;

        public void SendExceptionReport(AsyncOperationResult<int> result, string message)
        {
            var core = Core.Instance;
            var exception = result?.Exception;
            if (exception != null)
                core?.Log?.InfoException("ErrorReport", message, exception);
            else
                core?.Log?.Info(InfoLogLevel.Warning, "ErrorReport", message);

            if (CreateErrorReport && core != null)
                File.WriteAllText(Path.Combine(core.GetLogsDirectory(), "ErrorReport_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt"),
                    message + Environment.NewLine + exception);
        }
    }
}
