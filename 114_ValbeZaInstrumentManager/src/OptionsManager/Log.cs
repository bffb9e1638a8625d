using ValbeZa.Plugins;

namespace ValbeZa.InstrumentManager.OptionsManager
{
    /// <summary>
    /// Writes the options manager's messages to the core's log.
    /// </summary>
    internal static class Log
    {
        private const string Source = "OptionsManager";

        public static void Debug(string message)
        {
            Core.Instance?.Log?.Debug(message);
        }

        public static void Info(string message)
        {
            Core.Instance?.Log?.Info(InfoLogLevel.Info, Source, "{0}", message);
        }

        public static void Warn(string message)
        {
            Core.Instance?.Log?.Info(InfoLogLevel.Warning, Source, "{0}", message);
        }
    }
}
