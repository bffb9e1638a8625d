/*
 * Contract for receiving messages, connection and disconnection notices, and errors.
 */
using System;

namespace ValbeZa.ExtDfPattern
{
    public interface ICallbackProcessor
    {
        void ProcessMessage(IMessage msg);
        void OnConnected();
        void OnDisconnected();
        void OnError(Exception ex);
    }
}
