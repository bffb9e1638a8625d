using System;

namespace ValbeZa.Plugins.Utils
{
    /// <summary>
    /// DomPanel interface for the notification updates from the Socket
    /// </summary>
    public interface IDomPanel
    {
        /// <summary>
        /// Strategy name.
        /// </summary>
        /// <value>Key name form Strategy field from the Socket message</value>
        string Strategy { get; set; }

        /// <summary>
        /// Event to notify every panel about the new message with subscription.
        /// </summary>
        event System.EventHandler StrategyChanged;
    }
}
