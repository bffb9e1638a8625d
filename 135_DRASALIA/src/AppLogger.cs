using System;
using System.Diagnostics;

namespace DRASALIA
{
    public enum LogLevel
    {
        Info,
        Warning,
        Error,
    }

    /// <summary>
    /// The chart library's log: messages go to the trace listeners.
    /// </summary>
    public sealed class AppLogger
    {
        public static readonly AppLogger Instance = new AppLogger();

        public void SendLog(string message, LogLevel level, Exception exception = null)
        {
            Trace.WriteLine(level + ": " + message + (exception == null ? "" : ": " + exception), "DRASALIA");
        }
    }
}
