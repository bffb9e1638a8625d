using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.TelteNor
{
    /// <summary>
    /// The server's messages as the core keeps them: the ones come to be shown, their status changes and
    /// deletions, and the user's answers to them.
    /// </summary>
    public interface IMessageHandler
    {
        /// <summary>
        /// A message came that the user has not seen.
        /// </summary>
        event EventHandler<EventArgs<IServerMessage>> ShowNotification;

        /// <summary>
        /// A message came or its status changed.
        /// </summary>
        event EventHandler<EventArgs<IServerMessage>> MessageStatusChanged;

        event EventHandler<EventArgs<IServerMessage>> MessageDeleted;

        /// <summary>
        /// The kept messages, newest first.
        /// </summary>
        IEnumerable<IServerMessage> GetMessages();

        void MarkMessageAsReaded(IServerMessage msg);

        void DeleteMessage(IServerMessage msg);
    }
}
