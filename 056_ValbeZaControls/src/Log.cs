using System;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Writes the controls' errors to the core's log.
    /// </summary>
    internal static class Log
    {
        public const string COMPONENT_USER = "User";
        public const string COMPONENT_CONTROLS = "Controls";
        public const string STATE_ERROR = "Error";
        public const string STATE_DEBUG = "Debug";
        public const string ERROR = STATE_ERROR;

        /// <summary>
        /// Writes a message of a component in a state (an error state logs as an error).
        /// </summary>
        public static void Print(string component, string state, string message)
        {
            Core.Instance?.Log?.Info(state == STATE_ERROR ? InfoLogLevel.Error : InfoLogLevel.Info, component, "{0}", message);
        }

        /// <summary>
        /// Writes a message of the controls in a state.
        /// </summary>
        public static void Print(string state, string message)
        {
            Print(COMPONENT_CONTROLS, state, message);
        }

        public static void Error(string source, Exception exception)
        {
            Core.Instance?.Log?.Info(InfoLogLevel.Error, source, "{0}", exception);
        }
    }
}
