using System;

namespace ValbeZa.Plugins.TelteNor
{
    /// <summary>
    /// A server message; Status changes are raised through MessageStatusChanged.
    /// </summary>
    public interface IServerMessage
    {
        long Id { get; }

        string Name { get; }

        string Html { get; }

        string Url { get; }

        MessagePriority Priority { get; }

        MessageStatus Status { get; }

        DateTime Timestamp { get; }

        IMessageViewSize ViewSize { get; }

        IServerMessagePayloadAction PayloadAction { get; }

        /// <summary>
        /// The id the service confirms the message's delivery by.
        /// </summary>
        Guid UniqueId { get; }
    }
}
