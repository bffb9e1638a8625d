using ValbeZa.Plugins;

namespace ValbeZa.Rithmic.RAPIPlus
{
    /// <summary>The Rithmic parts' log: the core's, under the datafeed's name.</summary>
    public static class Log
    {
        public static void Info(string message)
        {
            ValbeZa.Plugins.Core.Instance?.Log?.Info(InfoLogLevel.Info, RithmicDatafeed.DatafeedName, "{0}", message);
        }

        public static void WarnFormat(string message)
        {
            ValbeZa.Plugins.Core.Instance?.Log?.Info(InfoLogLevel.Warning, RithmicDatafeed.DatafeedName, "{0}", message);
        }

        public static void Error(string message, object detail)
        {
            ValbeZa.Plugins.Core.Instance?.Log?.Info(InfoLogLevel.Error, RithmicDatafeed.DatafeedName, "{0}: {1}", message, detail);
        }
    }
}
