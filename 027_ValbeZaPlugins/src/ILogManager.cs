/*
 * Plugin that creates a logger from a logger name and a log file path.
 */
namespace ValbeZa.Plugins
{
    public interface ILogManager : IPlugin
    {
        ILogger CreateLogger(string loggerName, string logFilePath);
        
    }
}
