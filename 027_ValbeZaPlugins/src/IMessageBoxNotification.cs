/*
 * Read-only view of one message box notification: its source, time, type and text.
 */
using System;
using ValbeZa.Plugins.UserNotification;

namespace ValbeZa.Plugins
{
    public interface IMessageBoxNotification
    {
        Guid Source { get; }
        DateTime Time { get; }
        MessageBoxNotificationType Type { get; }
        string Message { get; }
    }
}
