using ValbeZa.Plugins;

namespace Alronia.Framework.NET35
{
    /// <summary>A component that writes to a logger.</summary>
    internal interface IComponent
    {
    }

    internal enum LoggerEventType
    {
        Info = InfoLogLevel.Info,
        Error = InfoLogLevel.Error
    }

    /// <summary>
    /// The program's log as the gateway launcher writes to it: each message goes to the core's log at its level
    /// (nothing is written before the core is set).
    /// </summary>
    internal sealed class Logger
    {
        public static Logger SystemLogger { get; } = new Logger();

        public void Log(string message, IComponent component)
        {
            this.Log(message, LoggerEventType.Info, this, component);
        }

        public void Log(string message, LoggerEventType eventType, Logger logger, IComponent component)
        {
            CoreInstanse.Current?.Log?.Info((InfoLogLevel)eventType, nameof(SystemLogger), "{0}", message);
        }
    }
}
