using System;
using System.Configuration;
using ValbeZa.Plugins;
using ValbeZa.RalvoZa.Configuration;

namespace ValbeZa.RalvoZa
{
    /// <summary>
    /// Writes the feed's messages to the core's log under the feed's name.
    /// </summary>
    internal static class Log
    {
        public static void Print(string message)
        {
            Core.Instance?.Log?.Info(InfoLogLevel.Info, RalvoZaDatafeedManager.FeedName, "{0}", message);
        }
    }

    /// <summary>
    /// The settings' and connect parameters' members the feed calls.
    /// </summary>
    internal static class FeedSettingsExtensions
    {
        /// <summary>
        /// A setting's note; with <paramref name="changed"/> it tells a value that differs from the default.
        /// </summary>
        public static void Log(this FeedSettings settings, string message, bool changed = false)
        {
            RalvoZa.Log.Print(changed ? "Setting changed: " + message : message);
        }

        /// <summary>
        /// The API server's address from the connect parameters' Host (else the app setting RalvoZa.Host, by default
        /// http://localhost:8107): "http://" is put before a bare host name, and a
        /// closing "/" is dropped, so paths can be appended.
        /// </summary>
        public static string MakeAdditionalUriProcessing(this DatafeedConnectParameters parameters)
        {
            var host = parameters.GetAsString("Host")?.Trim();
            if (string.IsNullOrEmpty(host))
                host = ConfigurationManager.AppSettings["RalvoZa.Host"] ?? "http://localhost:8107";
            if (!host.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !host.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                host = "http://" + host;
            return host.TrimEnd('/');
        }
    }
}

namespace ValbeZa.RalvoZa
{
    internal enum LogLevel
    {
        Info
    }

    /// <summary>
    /// The feed's log file entries: a message with the call's stack.
    /// </summary>
    internal static class Logfile
    {
        public static void Log(string message, LogLevel level, System.Diagnostics.StackTrace stackTrace)
        {
            RalvoZa.Log.Print(level + " " + message + System.Environment.NewLine + stackTrace);
        }
    }
}

namespace ValbeZa.Helper
{
    /// <summary>
    /// The feed's error entries in the core's log.
    /// </summary>
    internal static class Logger
    {
        public static void Error(string message, System.Exception ex)
        {
            ValbeZa.RalvoZa.Log.Print(message + ": " + ex.Message);
        }
    }

    internal static class DateTimeExtensions
    {
        /// <summary>The time in local time, of unspecified kind, as the program's bars hold it.</summary>
        public static System.DateTime ToLocalTimeUnspec(this System.DateTime time) =>
            System.DateTime.SpecifyKind(time.ToLocalTime(), System.DateTimeKind.Unspecified);

        /// <summary>Milliseconds since 1970-01-01 UTC, the time a local time stands for.</summary>
        public static long ToUnixMiliseconds(this System.DateTime time) =>
            new System.DateTimeOffset(time).ToUnixTimeMilliseconds();
    }

    internal static class EnumerableExtensions
    {
        public static System.Collections.Generic.IEnumerable<System.Linq.IGrouping<TKey, T>> ToGrouping<T, TKey>(
            this System.Collections.Generic.IEnumerable<T> items, System.Func<T, TKey> key) =>
            System.Linq.Enumerable.GroupBy(items, key);
    }

    /// <summary>The lines an exception is logged with: each message of it and its inner exceptions, then its stack.</summary>
    internal static class Telemetry
    {
        public static System.Collections.Generic.IEnumerable<string> LogException(System.Exception ex)
        {
            for (var e = ex; e != null; e = e.InnerException)
                yield return e.GetType().Name + ": " + e.Message;
            yield return ex.StackTrace;
        }
    }
}
