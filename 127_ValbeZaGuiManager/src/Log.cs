using System;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// Writes the GUI manager's messages to the core's log.
    /// </summary>
    internal static class Log
    {
        private static ILog CoreLog
        {
            get { return GuiManager.Current?.Core?.Log; }
        }

        public static void Debug(string message)
        {
            CoreLog?.Debug(message);
        }

        public static void Info(string message)
        {
            CoreLog?.Info(InfoLogLevel.Info, "GuiManager", message);
        }

        public static void Error(string message)
        {
            CoreLog?.Info(InfoLogLevel.Error, "GuiManager", message);
        }

        public static void Error(string message, Exception exception)
        {
            CoreLog?.Info(InfoLogLevel.Error, "GuiManager", "{0}: {1}", message, exception);
        }
    }
}
