using System;

namespace MdsApi
{
    public abstract partial class IMDSClient
    {
        /// <summary>Serializes the message and sends it; false when the connection library sent nothing.</summary>
        public unsafe bool Send(IMessage message)
        {
            byte[] data = new MessageWriter().StreamMessage(message);
            fixed (byte* p = data)
                return MDSConnection.MDSSend(connection, p, data.Length) > 0;
        }
    }

    internal partial class MDSClient
    {
        /// <summary>Receives one message; a failed receive gives ReceiveError and leaves message null.</summary>
        public override unsafe OperationStatus Receive(ref IMessage message, int timeoutInMillisec)
        {
            message = null;
            int received = 0;
            fixed (byte* p = buffer)
                if (MDSConnection.MDSReceive(connection, p, buffer.Length, ref received, timeoutInMillisec) == 0)
                    return OperationStatus.ReceiveError;
            if (received == 0)
                return OperationStatus.Timeout;
            return MessageReader.GetMessage(buffer, received, ref message) && message != null ? OperationStatus.Connected : OperationStatus.ReceiveError;
        }
    }

    /// <summary>A client that, after its due time, receives a notification of the given type instead of server data.</summary>
    internal class MDSClient_NotificationSimulator : MDSClient
    {
        private readonly DateTime _due;
        private readonly MessageType _notification;
        private bool _sent;

        public MDSClient_NotificationSimulator(int dueTimeSec, MessageType notification)
        {
            _due = DateTime.UtcNow.AddSeconds(dueTimeSec);
            _notification = notification;
        }

        public override OperationStatus Receive(ref IMessage message, int timeoutInMillisec)
        {
            if (!_sent && DateTime.UtcNow >= _due)
            {
                _sent = true;
                message = IMessage.New();
                message.CreateFolder(MessageFolderName.Header).AddItem(new MessageItem(FID.MessageType, (int)_notification));
                return OperationStatus.Connected;
            }
            return base.Receive(ref message, timeoutInMillisec);
        }
    }

    internal class MDSClient_LogoutNotificationSimulator : MDSClient_NotificationSimulator
    {
        public MDSClient_LogoutNotificationSimulator(int dueTimeSec) : base(dueTimeSec, MessageType.LogoutNotification)
        {
        }
    }

    internal class MDSClient_ReloadItemsNotificationSimulator : MDSClient_NotificationSimulator
    {
        public MDSClient_ReloadItemsNotificationSimulator(int dueTimeSec) : base(dueTimeSec, MessageType.ReloadItemsNotification)
        {
        }
    }
}
