using System;
using System.Diagnostics;

namespace Datafeeds
{
    /// <summary>What a channel's connect error carries: the socket's message, or the whole session log.</summary>
    internal enum SessionLogMode
    {
        Normal,
        Extended
    }

    /// <summary>The user's session-log setting for the channels.</summary>
    internal static class User
    {
        public static SessionLogMode SessionLogHandling { get; set; }
    }

    /// <summary>An error of a channel's session, carrying the session log or the socket's message.</summary>
    internal sealed class AgenaCommandException : Exception
    {
        public AgenaCommandException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>Where the channels log when nothing listens to their errors: the trace.</summary>
    internal sealed class Handler
    {
        public static readonly Handler Singleton = new Handler();

        public LogManager LogManager { get; } = new LogManager();

        public static void LogError(string message, Exception error)
        {
            Singleton.LogManager.ErrorLogger.Error(message, error);
        }
    }

    internal sealed class LogManager
    {
        public FeedLogger ErrorLogger { get; } = new FeedLogger();
    }

    internal sealed class FeedLogger
    {
        public bool IsDebugEnabled => Debugger.IsAttached;

        public void Debug(string message)
        {
            if (IsDebugEnabled)
                Trace.WriteLine(message);
        }

        public void Error(string message, Exception error)
        {
            Trace.TraceError(error == null ? message : message + ": " + error.Message);
        }
    }

    internal static class Log
    {
        public static void Debug(string message) => Handler.Singleton.LogManager.ErrorLogger.Debug(message);
    }

    /// <summary>Takes a quote that its daily bar completed, with the bar's date.</summary>
    internal interface IDayPriceUpdater
    {
        void UpdateDayPrice(ValbeZa.Plugins.Level1Quote quote, DateTime date);
    }
}
