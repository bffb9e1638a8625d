/*
 * Holds the mobile notifier settings list and flags for which event kinds to notify: executions,
 * price, indicator and time alerts, and connection status changes.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// container of optional parameters in notification body.
    /// </summary>
    public interface IMobileNotifiersSettings
    {
        IList<IMobileNotifierSettings> Notifiers { get; }

        bool IsExecutions { get; }

        bool IsPriceAlerts { get; }

        bool IsIndicatorAlerts { get; }

        bool IsTimeAlerts { get; }

        bool IsConnectionStatusChange { get; }

        bool IsAnyNotifierAvailable();
    }
}
