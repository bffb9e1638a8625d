using ValbeZa.Core.Srv;
using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.Core.AlroniaMainService
{
    /// <summary>
    /// The session's names for the message store's operations (the store keeps a message under its id).
    /// </summary>
    internal static class MessagesStoreOperations
    {
        extension(IMessagesStore store)
        {
            /// <summary>
            /// Keeps a message the session received; one the store already holds stays as it is.
            /// </summary>
            public void Append(ValbeZaMessage msg, long dbId)
            {
                MessageStatus status;
                store.SaveMsg(msg, out status);
            }

            /// <summary>
            /// A message done with (delivered and confirmed) is closed in the store.
            /// </summary>
            public void RemoveMessageState(long dbId)
            {
                store.UpdateMessageStatus(dbId, MessageStatus.Closed);
            }

            public void SetMessageStatus(long dbId, MessageStatus status)
            {
                store.UpdateMessageStatus(dbId, status);
            }

            /// <summary>
            /// Stores a changed message: its name, priority, contents and status.
            /// </summary>
            public void UpdateMessageState(ValbeZaMessage msg)
            {
                store.UpdateMessageStatus(new MessageWrapper(msg, msg.Status));
                store.UpdateMessageStatus(msg.id, msg.Status);
            }
        }
    }
}
