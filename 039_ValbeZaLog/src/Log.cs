using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using ValbeZa.Plugins;
using ValbeZa.Helper;  



using NLog.Config;
using NLog.Targets;

namespace ValbeZa.Log
{
	/// <summary>
	/// Logging plugin based on NLog.
	/// </summary>
    public sealed partial class Log : PluginBaseImpl, ILog
    {

        #region Static readonly fields
        /// <summary>
        /// Fixed identity of this plugin; it is the same for every instance and every run, so the
        /// host can recognise the plugin by it.
        /// </summary>
        static readonly Guid InstanceId;
        #endregion

        // Underlying logger
        private Logger _logger = null;

        #region Constructors
        /// <summary>
        /// Runs once per AppDomain before first use of Log, so the target registration and the NLog
        /// error settings are in place before any configuration is read, whichever Log instance is
        /// created first.
        /// </summary>
        static Log()
        {
            // Changing this value gives the plugin a new identity.
            InstanceId = new Guid("C7DCE774-06B0-4192-8BAC-196285BDB1DE");

            // Extend NLog with an additional SQlite target
            Target.Register<SqliteDatabaseTarget>("SQLiteDatabase");

            // By changing the default settings we try to make NLog more stable in the future
            // This needs to be switched off to ensure that logging never blocks the application
            NLog.LogManager.ThrowExceptions = false;
            // With this true, a faulty logging configuration fails loudly when it is loaded, while
            // ThrowExceptions=false above keeps errors during normal writes from reaching callers.
            NLog.LogManager.ThrowConfigExceptions = true;
        }

		#region Overrides of PluginBaseImpl

        /// <summary>
        /// Gets the globally and unique identifier of this plugin.
        /// </summary>
        public override Guid Id { get { return InstanceId; } }
        /// <summary>
        /// Gets the name of the plugin instance.
        /// </summary>
        public override string Name { get { return "Log";} }

        /// <summary>
        /// Gets the description of the plugin instance.
        /// </summary>
        public override string Description { get { return null; } }
           
        #region Overrides of PluginBaseImpl

        /// <summary>
        /// Initializes this plugin instance with the core.
        /// </summary>
        public override void Init(ICore core)
        {
            base.Init(core);

            var logsDirectory = core.GetLogsDirectory();
            Directory.CreateDirectory(logsDirectory);

            _mainLogFile = Path.Combine(logsDirectory, MainLogFileName);
            _logger = new Logger("ValbeZa", _mainLogFile, Path.Combine(logsDirectory, InfoLogFileName));
            _logger.InfoRecordAdded += LogsCollector_NewLineRead;
            StartLogsCollector(core, logsDirectory);
            IsReady = true;
        }

        /// <summary>
        /// Called when this plugin has been fully loaded.
        /// </summary>
        public override void Loaded() { }


        /// <summary>
        /// Unload this plugin instance from the core.
        /// </summary>
        public override void Unload()
        {
            IsReady = false;

            if (_logger != null)
            {
                _logger.InfoRecordAdded -= LogsCollector_NewLineRead;
                _logger.Dispose();
                _logger = null;
            }
        }
        #endregion

        #endregion
        #endregion

        #region Implementation of ILog

        /// <summary>
        /// Occurs when a message was added to the info log.
        /// Add or remove a event handler for listening to info log events.
        /// </summary>
        public event EventHandler<InfoLogEventArgs> InfoRecordAdded
        {
            add
            {
                _infoRecordAddedHandler += value;
            }
            // Removing a handler that was never stored has no effect and does not throw.
            remove
            {
                _infoRecordAddedHandler -= value;
            }
        }

        #endregion

        #region Implementation of ILogger

        /// <summary>
        /// Configures the logger.
        /// </summary>
        /// <param name="path">The path to an additional configuration file.</param>
        public void Configure(string path)
        {
            if (File.Exists(path))
                NLog.LogManager.Configuration = new XmlLoggingConfiguration(path);
        }

        /// <summary>
        /// Logs the message with log level debug.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Debug(string message)
        {
            _logger?.Debug(message);
        }

        /// <summary>
        /// Logs the message with log level debug.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="args">The arguments.</param>
        public void Debug(string message, params object[] args)
        {
            _logger?.Debug(message, args);
        }

        /// <summary>
        /// Logs the message with log level debug.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exception">The exception you want to have logged.</param>
        public void Debug(string message, Exception exception)
        {
            _logger?.Debug(message, exception);
        }

        /// <summary>
        /// Logs the message with the log level trace.
        /// </summary>
        /// <param name="message"></param>
        public void Trace(string message)
        {
            _logger?.Trace(message);
        }

        /// <summary>
        /// Logs the message with the log level trace.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Trace(string message, params object[] args)
        {
            _logger?.Trace(message, args);
        }

        /// <summary>
        /// Logs the message with the log level trace.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        public void Trace(string message, Exception exception)
        {
            _logger?.Trace(message, exception);
        }

        /// <summary>
        /// Log to the internal logging system
        /// </summary>
        /// <param name="logLevel">Level of the logging</param>
        /// <param name="source">Where has the message generated</param>
        /// <param name="messageFormat">Log message</param>
        /// <param name="args">Additional arguments</param>
        public void Trace(InfoLogLevel logLevel, string source, string messageFormat, params object[] args)
        {
            _logger?.Trace(logLevel, source, messageFormat, args);
        }

        /// <summary>
        /// Log to the internal logging system
        /// </summary>
        /// <param name="level">Level of the logging</param>
        /// <param name="source">Where has the message generated</param>
        /// <param name="messageFormat">Log message</param>
        public void Info(InfoLogLevel level, string source, string messageFormat)
        {
            _logger?.Info(level, source, messageFormat);
        }

        /// <summary>
        /// Log to the internal logging system
        /// </summary>
        /// <param name="level">Level of the logging</param>
        /// <param name="source">Where has the message generated</param>
        /// <param name="messageFormat">Log message</param>
        /// <param name="args">Additional arguments</param>
        public void Info(InfoLogLevel level, string source, string messageFormat, params object[] args)
        {
            _logger?.Info(level, source, messageFormat, args);
        }

        /// <summary>
        /// Log to the internal logging system
        /// </summary>
        /// <param name="source">Where has the message generated</param>
        /// <param name="ex">The exception</param>
        public void InfoException(string source, Exception ex)
        {
            _logger?.InfoException(source, ex);
        }

        /// <summary>
        /// Log to the internal logging and trace system
        /// </summary>
        /// <param name="source">Where has the message generated</param>
        /// <param name="ex">The exception</param>
        public void InfoException(string source, Exception ex, string traceSource)
        {
            _logger?.InfoException(source, ex, traceSource);
        }

        /// <summary>
        /// Log to the internal logging and trace system
        /// </summary>
        /// <param name="source">Where has the message generated</param>
        /// <param name="message">User message</param>
        /// <param name="ex">The exception</param>
        public void InfoException(string source, string message, Exception ex)
        {
            _logger?.InfoException(source, message, ex);
        }

        /// <summary>
        /// Log to the internal logging and trace system
        /// </summary>
        /// <param name="source">Where has the message generated</param>
        /// <param name="message">User message</param>
        /// <param name="ex">The exception</param>
        /// <param name="traceSource">Additional optional source on trace</param>
        public void InfoException(string source, string message, Exception ex, string traceSource)
        {
            _logger?.InfoException(source, message, ex, traceSource);
        }


        /// <summary>
        /// Logs the message with log level fatal.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Fatal(string message)
        {
            _logger?.Fatal(message);
        }

        /// <summary>
        /// Logs the message with log level fatal.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="args">The arguments.</param>
        public void Fatal(string message, params object[] args)
        {
            _logger?.Fatal(message, args);
        }

        /// <summary>
        /// Logs the message with log level fatal.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exception">The exception you want to have logged.</param>
        public void Fatal(string message, Exception exception)
        {
            _logger?.Fatal(message, exception);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this logger is ready and has not errors occurred.
        /// </summary>
        /// <value>
        /// Returns <see cref="bool"/> value which indicates this logger is ready and has not errors occurred.
        /// </value>
        public bool IsReady
        {
            // Read by callers to decide whether logging can be relied on.
            get
            {
                return _isReady;
            }
            private set
            {
                _isReady = value;
            }
        }
        public string MainLogFile
        {
            get
            {
                // Null until Init; callers that build a path from it must handle that case.
                return _mainLogFile;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Selects all info log messages that were generated on startup.
        /// </summary>
        /// <returns>Return a <see cref="List{T}"/> with all <see cref="InfoLogMessage"/> items that were generated on startup.</returns>
        public List<InfoLogMessage> GetMessages(DateTime startDate, DateTime endDate)
        {
            // Without an explicit filter, only the levels from GetEnabledLevels2View are selected;
            // callers that need other levels must use the three-argument overload.
            return GetMessages( startDate,  endDate, GetEnabledLevels2View());
		}    

        /// <summary>
        ///  List of log messages
        /// </summary>
        /// <param name="startDate">Start selection with this date</param>
        /// <param name="endDate">End selection with this date</param>
        /// <param name="levels2View">set of filter values</param>
        /// <returns>Return a <see cref="List{T}"/> with all <see cref="InfoLogMessage"/> items that were generated on startup.</returns>
        public List<InfoLogMessage> GetMessages(DateTime startDate, DateTime endDate, IEnumerable<InfoLogLevel> levels2View)
        {
            return _logger?.GetMessages(startDate, endDate, levels2View) ?? new List<InfoLogMessage>();
        }

        /// <summary>
        /// Selects the top X log messages
        /// </summary>
        /// <param name="count">Amount of messages to be selected</param>
        /// <param name="startDate">Start date for selection</param>
        /// <param name="levels2View">set for filter values</param>
        /// <returns>Selcted Log messages</returns>
        public List<InfoLogMessage> GetTopMessages(int count, DateTime startDate, IEnumerable<InfoLogLevel> levels2View)
        {
            return _logger?.GetTopMessages(count, startDate, levels2View) ?? new List<InfoLogMessage>();
        }   

        /// <summary>
        ///  List of log messages
        /// </summary>
        /// <param name="count">Amount of messages to be selected</param>
        /// <param name="startDate">Start selection with this date</param>
        /// <returns>Return a <see cref="List{T}"/> with all <see cref="InfoLogMessage"/> items that were generated on startup.</returns>
        public List<InfoLogMessage> GetTopLogMessages(int count, DateTime startDate)
        {
            return GetTopMessages(count, startDate, GetEnabledLevels2View());
        }

        /// <summary>
        /// Clears all records by the log levels.
        /// </summary>
        /// <param name="levels">The log levels.</param>
        public void Clear(IEnumerable<InfoLogLevel> levels)
        {
            _logger?.Clear(levels);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Always returns true as shown.
        /// </summary>
        private bool IsStepBackUp()
        {
            return true;
        }

        /// <summary>
        /// Always returns true, so any level counts as passing this comparison.
        /// </summary>
        private bool IsGreaterOrEqual(InfoLogLevel level)
        {
            return true;
        }
        /// <summary>
        /// Signature matches the InfoLogEventArgs event handler so it can be attached to a
        /// collector's line-read event.
        /// </summary>
        /// <summary>
        /// The logs collector reads this directory's log files; it runs once the core has loaded and stops
        /// when the application closes.
        /// </summary>
        private static void StartLogsCollector(ICore core, string logsDirectory)
        {
            LogsCollector.Program.AppInitSignal.Reset();
            LogsCollector.Program.AppQuitSignal.Reset();
            LogsCollector.Target.BaseLogConfig = new LogsCollector.LogFilesConfig(logsDirectory);
            LogsCollector.Utils.LastUploadedFile = Path.Combine(logsDirectory, "LogsCollector.LastUploaded");
            core.Loaded += (s, e) => LogsCollector.Program.AppInitSignal.Set();
            core.ApplicationCloseToken.Register(LogsCollector.Program.AppQuitSignal.Set);
            new LogsCollector(core).Init();
        }

        private void LogsCollector_NewLineRead(object sender, InfoLogEventArgs e)
        {
            _infoRecordAddedHandler?.Invoke(this, e);
        }

        /// <summary>
        /// The info log levels shown by default: all of them.
        /// </summary>
        private IEnumerable<InfoLogLevel> GetEnabledLevels2View()
        {
            return Enum.GetValues(typeof(InfoLogLevel)).Cast<InfoLogLevel>();
        }

        #endregion

        #region Private fields
        /// <summary>
        /// Backing store for InfoRecordAdded handlers.
        /// </summary>
        private EventHandler<InfoLogEventArgs> _infoRecordAddedHandler;
		private bool _isReady;

        private string _mainLogFile;

        private const string MainLogFileName = "ValbeZa.log";
        private const string InfoLogFileName = "InfoLog.sqlite3";
        #endregion

       
    }
}
