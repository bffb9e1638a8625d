using System;

namespace ValbeZa.Plugins
{
    public static class CoreTraceExtensions
    {
        /// <summary>
        /// Writes a part's trace message, with the exception that came with it, to the core's log.
        /// </summary>
        public static void OnTraceMessage(this ICore core, string message, TraceMessageType type, Exception exception = null)
        {
            var log = core?.Log;
            if (log == null)
                return;
            if (exception != null)
                log.InfoException(nameof(ICore), message, exception);
            else
                log.Info(type == TraceMessageType.Error ? InfoLogLevel.Error : type == TraceMessageType.Warning ? InfoLogLevel.Warning : InfoLogLevel.Info, nameof(ICore), message);
        }
    }
}
