using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using NLog.Config;
using NLog.Targets;
using ValbeZa.Plugins;

namespace ValbeZa.Log
{
    /// <summary>
    /// An ILogger writing through NLog to a log file and, when given an info log database, the
    /// info log messages to that database.
    /// </summary>
    internal sealed class Logger : ValbeZa.Plugins.ILogger, IDisposable
    {
        private const string InfoLoggerSuffix = ".InfoLog";
        private const string Layout = "${longdate} ${level:uppercase=true} ${logger} ${message}${onexception:${newline}${exception:format=tostring}}";

        private readonly LogFactory _factory;
        private readonly NLog.Logger _logger;
        private readonly NLog.Logger _infoLogger;
        private readonly SqliteDatabaseTarget _infoLogTarget;

        public Logger(string loggerName, string logFilePath, string infoLogDbPath = null)
        {
            var config = new LoggingConfiguration();

            var fileTarget = new FileTarget("file") { FileName = logFilePath, Layout = Layout, KeepFileOpen = false };
            config.AddTarget(fileTarget);
            config.AddRule(NLog.LogLevel.Trace, NLog.LogLevel.Fatal, fileTarget, loggerName);

            if (infoLogDbPath != null)
            {
                _infoLogTarget = new SqliteDatabaseTarget { Name = "infoLog", DatabasePath = infoLogDbPath };
                config.AddTarget(_infoLogTarget);
                config.AddRule(NLog.LogLevel.Trace, NLog.LogLevel.Fatal, _infoLogTarget, loggerName + InfoLoggerSuffix);
            }

            _factory = new LogFactory { Configuration = config };
            _logger = _factory.GetLogger(loggerName);
            _infoLogger = _factory.GetLogger(loggerName + InfoLoggerSuffix);
        }

        public event EventHandler<InfoLogEventArgs> InfoRecordAdded;

        public void Debug(string message) => _logger.Debug(message);
        public void Debug(string message, params object[] args) => _logger.Debug(message, args);
        public void Debug(string message, Exception exception) => _logger.Debug(exception, message);

        public void Trace(string message) => _logger.Trace(message);
        public void Trace(string message, params object[] args) => _logger.Trace(message, args);
        public void Trace(string message, Exception exception) => _logger.Trace(exception, message);

        public void Trace(InfoLogLevel logLevel, string source, string messageFormat, params object[] args)
        {
            _logger.Log(ToNLogLevel(logLevel), "{0}: {1}", source, Format(messageFormat, args));
        }

        public void Info(InfoLogLevel level, string source, string messageFormat)
        {
            Info(level, source, messageFormat, null);
        }

        public void Info(InfoLogLevel level, string source, string messageFormat, params object[] args)
        {
            WriteInfo(level, source, Format(messageFormat, args), null);
        }

        public void InfoException(string source, Exception ex)
        {
            InfoException(source, ex.Message, ex, null);
        }

        public void InfoException(string source, Exception ex, string traceSource)
        {
            InfoException(source, ex.Message, ex, traceSource);
        }

        public void InfoException(string source, string message, Exception ex)
        {
            InfoException(source, message, ex, null);
        }

        public void InfoException(string source, string message, Exception ex, string traceSource)
        {
            WriteInfo(InfoLogLevel.Error, source, message, ex);

            if (traceSource != null)
                _logger.Error(ex, "{0}: {1}", traceSource, message);
        }

        public void Fatal(string message) => _logger.Fatal(message);
        public void Fatal(string message, params object[] args) => _logger.Fatal(message, args);
        public void Fatal(string message, Exception exception) => _logger.Fatal(exception, message);

        public List<InfoLogMessage> GetMessages(DateTime startDate, DateTime endDate)
        {
            return GetMessages(startDate, endDate, Enum.GetValues(typeof(InfoLogLevel)).Cast<InfoLogLevel>());
        }

        public List<InfoLogMessage> GetMessages(DateTime startDate, DateTime endDate, IEnumerable<InfoLogLevel> levels2View)
        {
            return _infoLogTarget?.Select(startDate, endDate, levels2View, null) ?? new List<InfoLogMessage>();
        }

        public List<InfoLogMessage> GetTopMessages(int count, DateTime startDate, IEnumerable<InfoLogLevel> levels2View)
        {
            return _infoLogTarget?.Select(startDate, DateTime.MaxValue, levels2View, count) ?? new List<InfoLogMessage>();
        }

        public List<InfoLogMessage> GetTopLogMessages(int count, DateTime startDate)
        {
            return GetTopMessages(count, startDate, Enum.GetValues(typeof(InfoLogLevel)).Cast<InfoLogLevel>());
        }

        public void Clear(IEnumerable<InfoLogLevel> levels)
        {
            _infoLogTarget?.Delete(levels);
        }

        public void Dispose()
        {
            _factory.Shutdown();
        }

        /// <summary>
        /// An info log message goes to the log file, to the info log and to the InfoRecordAdded
        /// listeners.
        /// </summary>
        private void WriteInfo(InfoLogLevel level, string source, string message, Exception ex)
        {
            var infoMessage = new InfoLogMessage
            {
                DataTime = DateTime.Now,
                LogLevel = level,
                Source = source,
                Message = message,
                Exception = ex?.ToString()
            };

            _logger.Log(ToNLogLevel(level), ex, "{0}: {1}", source, message);

            var logEvent = new LogEventInfo(ToNLogLevel(level), _infoLogger.Name, message) { Exception = ex, TimeStamp = infoMessage.DataTime };
            logEvent.Properties[SqliteDatabaseTarget.SourceProperty] = source;
            logEvent.Properties[SqliteDatabaseTarget.InfoLogLevelProperty] = level;
            _infoLogger.Log(logEvent);

            InfoRecordAdded?.Invoke(this, new InfoLogEventArgs(infoMessage));
        }

        private static string Format(string messageFormat, object[] args)
        {
            return args == null || args.Length == 0 ? messageFormat : string.Format(messageFormat, args);
        }

        private static NLog.LogLevel ToNLogLevel(InfoLogLevel level)
        {
            switch (level)
            {
                case InfoLogLevel.Error:
                    return NLog.LogLevel.Error;
                case InfoLogLevel.Warning:
                case InfoLogLevel.Alert:
                    return NLog.LogLevel.Warn;
                default:
                    return NLog.LogLevel.Info;
            }
        }
    }
}
