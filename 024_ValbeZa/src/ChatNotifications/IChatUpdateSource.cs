/*
 * A source of chat updates that raises MessageReceived for incoming messages and removes messages
 * by a batch of ids.
 */
using System;

namespace ChatNotifications
{
	internal interface IChatUpdateSource
	{
		event EventHandler<ChatMessageArgs> MessageReceived;

		void RemoveMessages(long[] messageIds);
	}
}
