using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using ValbeZa.Plugins;
using ValbeZa.Helper;  



using NLog.Config;
using NLog.Targets;

using System.Data.SQLite;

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
        private ILogger _logger = null;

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
        public override string Name { get { return null;} }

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
            // Handlers added here are not kept, so subscribers receive no InfoRecordAdded events.
            add
            {
            }
            // Removing a handler that was never stored has no effect and does not throw.
            remove
            {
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
        }

        /// <summary>
        /// Logs the message with log level debug.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Debug(string message)
        {
        }

        /// <summary>
        /// Logs the message with log level debug.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="args">The arguments.</param>
        public void Debug(string message, params object[] args)
        {
        }

        /// <summary>
        /// Logs the message with log level debug.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exception">The exception you want to have logged.</param>
        public void Debug(string message, Exception exception)
        {
        }

        /// <summary>
        /// Logs the message with the log level trace.
        /// </summary>
        /// <param name="message"></param>
        public void Trace(string message)
        {
        }

        /// <summary>
        /// Logs the message with the log level trace.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="args"></param>
        public void Trace(string message, params object[] args)
        {
        }

        /// <summary>
        /// Logs the message with the log level trace.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        public void Trace(string message, Exception exception)
        {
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
        }

        /// <summary>
        /// Log to the internal logging system
        /// </summary>
        /// <param name="level">Level of the logging</param>
        /// <param name="source">Where has the message generated</param>
        /// <param name="messageFormat">Log message</param>
        public void Info(InfoLogLevel level, string source, string messageFormat)
        {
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
        }

        /// <summary>
        /// Log to the internal logging system
        /// </summary>
        /// <param name="source">Where has the message generated</param>
        /// <param name="ex">The exception</param>
        public void InfoException(string source, Exception ex)
        {
        }

        /// <summary>
        /// Log to the internal logging and trace system
        /// </summary>
        /// <param name="source">Where has the message generated</param>
        /// <param name="ex">The exception</param>
        public void InfoException(string source, Exception ex, string traceSource)
        {
        }

        /// <summary>
        /// Log to the internal logging and trace system
        /// </summary>
        /// <param name="source">Where has the message generated</param>
        /// <param name="message">User message</param>
        /// <param name="ex">The exception</param>
        public void InfoException(string source, string message, Exception ex)
        {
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
        }


        /// <summary>
        /// Logs the message with log level fatal.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Fatal(string message)
        {
        }

        /// <summary>
        /// Logs the message with log level fatal.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="args">The arguments.</param>
        public void Fatal(string message, params object[] args)
        {
        }

        /// <summary>
        /// Logs the message with log level fatal.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exception">The exception you want to have logged.</param>
        public void Fatal(string message, Exception exception)
        {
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
                // Always reports ready, whatever the state of the private ready flag.
                return true;
            }
            // The setter ignores its value, so assigning IsReady does not change what the getter
            // returns.
            private set
            {
            }
        }
        public string MainLogFile
        {
            get
            {
                // May be null; callers that build a path from it must handle that case.
                return null;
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
            // Callers get null here, not an empty list, so they must check for null before
            // enumerating.
            return null;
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
            // Returns null rather than an empty list; callers must test the result before use.
            return null;
        }   

        /// <summary>
        ///  List of log messages
        /// </summary>
        /// <param name="count">Amount of messages to be selected</param>
        /// <param name="startDate">Start selection with this date</param>
        /// <returns>Return a <see cref="List{T}"/> with all <see cref="InfoLogMessage"/> items that were generated on startup.</returns>
        public List<InfoLogMessage> GetTopLogMessages(int count, DateTime startDate)
        {
            // Returns null rather than an empty list; callers must test the result before use.
            return null;
        }

        /// <summary>
        /// Clears all records by the log levels.
        /// </summary>
        /// <param name="levels">The log levels.</param>
        public void Clear(IEnumerable<InfoLogLevel> levels)
        {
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
        private void LogsCollector_NewLineRead(object sender, InfoLogEventArgs e)
        {
        }

        #endregion

        #region Private fields
        /// <summary>
        /// Backing store for InfoRecordAdded handlers; nothing is assigned to it by the event
        /// accessors above.
        /// </summary>
        private EventHandler<InfoLogEventArgs> _infoRecordAddedHandler;
		/// <summary>
		/// Not read by the IsReady getter, which returns true regardless.
		/// </summary>
		private bool _isReady;

        /// <summary>
        /// Source of newly read log lines, consumed through LogsCollector_NewLineRead.
        /// </summary>
        private LogsCollector _logsCollector; 
        #endregion

       
    }
}
