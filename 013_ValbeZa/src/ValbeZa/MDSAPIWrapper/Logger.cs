using System;
using ValbeZa.Plugins;

namespace ValbeZa.MDSAPIWrapper
{
    /// <summary>The datafeed's log: hands each line to its manager's log, under the manager's name.</summary>
    internal sealed class Logger
    {
        public static readonly Logger Instance = new Logger();

        public DatafeedManagerBase Manager { get; set; }

        public void Info(string message, params object[] args) => Manager?.LogInfo(message, args);
        public void Warn(string message, params object[] args) => Manager?.LogWarning(message, args);
        public void Error(string message, params object[] args) => Manager?.LogError(message, args);
    }
}
