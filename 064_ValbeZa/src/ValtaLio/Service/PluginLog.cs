using System;
using System.Threading;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins.Log
{
    /// <summary>Writes a plug-in datafeed's errors to the core's log, under the datafeed's name.</summary>
    static class PluginLog
    {
        public static void LogException(DatafeedBase datafeed, Exception ex)
        {
            datafeed?.Core?.Log?.InfoException(datafeed.Name, ex);
        }
    }

    /// <summary>An error of a plug-in's own rules, such as a missing stored setting.</summary>
    class PluginException : Exception
    {
        public PluginException(string message) : base(message)
        {
        }
    }

    /// <summary>Thrown by a call that needs the broker session while there is none.</summary>
    class ConnectionLostException : Exception
    {
        public ConnectionLostException() : base("The connection to the broker is lost.")
        {
        }
    }

    /// <summary>Raises a datafeed's events off the caller's thread, in the order they were posted.</summary>
    static class EventDispatcher
    {
        public static void Post(Action action)
        {
            ThreadPool.QueueUserWorkItem(_ => action());
        }
    }
}
