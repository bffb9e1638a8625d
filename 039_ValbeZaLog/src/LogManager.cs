using ValbeZa.Plugins;
using System;

namespace ValbeZa.Log
{
    /// <summary>
    /// Plugin for logging with NLog
    /// </summary>
    public sealed class LogManager : PluginBaseImpl, ILogManager
    {
        #region Static readonly fields
        static readonly Guid InstanceId;
        #endregion

        #region Constructors
        /// <summary>
        /// Runs once before first use, so the identity is fixed for the lifetime of the process.
        /// </summary>
        static LogManager()
        {
            // Identity of the logger factory plugin; it differs from the Log plugin's identity so
            // the two can be told apart.
            InstanceId = new Guid("765F07FF-8640-4dde-A0D8-16DCF8D7A8A7");
        }
        #endregion

        #region Overrides of PluginBaseImpl

        /// <summary>
        /// Gets the globally and unique identifier of this plugin.
        /// </summary>
        public override Guid Id { get { return InstanceId; } }

        /// <summary>
        /// Gets the name of the plugin instance.
        /// </summary>
        public override string Name { get { return "LogManager"; } }

        /// <summary>
        /// Gets the description of the plugin instance.
        /// </summary>
        public override string Description { get { return null; } }

        #endregion

        #region Implementation of ILogManager

        /// <summary>
        /// Creates a new instance of an ILogger.
        /// </summary>
        /// <param name="loggerName">Name of the logger.</param>
        /// <param name="logFilePath">Path of the log file.</param>
        /// <returns>A new instance of a logger implementation.</returns>
        public ILogger CreateLogger(string loggerName, string logFilePath)
        {
            return new Logger(loggerName, logFilePath);
        }
        #endregion
    }
}
