namespace RequestBases
{
	/// <summary>
	/// Common base for the datafeed's queued requests: the caller's request id, the operation id sent as the
	/// request's ConstID, the cancel flag, and the messages sent for it.
	/// </summary>
	internal abstract class RequestBase
	{
		public readonly int RequestId;
		public readonly int OperationId;
		public bool RequestCancelled;
		public readonly System.Collections.Generic.List<RequestMessage> RequestMessages = new System.Collections.Generic.List<RequestMessage> { new RequestMessage() };

		protected RequestBase()
		{
		}

		protected RequestBase(int requestId, int operationId)
		{
			RequestId = requestId;
			OperationId = operationId;
		}
	}

	/// <summary>A message sent for a request: its id and how many accepted responses it still waits for.</summary>
	internal sealed class RequestMessage
	{
		public int MessageId;
		public int Counter = 1;
	}
}
