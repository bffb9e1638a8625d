using System;
using ValbeZa.Plugins;

namespace ValbeZa.Core.CoreServices
{
    /// <summary>
    /// Logs the error; with showIt the main window also warns of it.
    /// </summary>
    internal sealed class OkAlerts : IOkAlerts
    {
        private readonly ICore _core;

        public OkAlerts(ICore core)
        {
            _core = core;
        }

        public void LogException(string message, Exception exception, bool showIt = true)
        {
            _core.Log?.InfoException("Core", message, exception);
            if (showIt)
                _core.GuiManager?.HostManager?.ShowWarning(message);
        }
    }
}
