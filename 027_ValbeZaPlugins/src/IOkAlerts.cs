using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Errors the user need not confirm: they are logged; showIt asks for a message too.
    /// </summary>
    public interface IOkAlerts
    {
        void LogException(string message, Exception exception, bool showIt = true);
    }
}
