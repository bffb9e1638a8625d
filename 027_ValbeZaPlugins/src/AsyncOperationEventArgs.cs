/*
 * Event arguments carrying the asynchronous operation an event refers to, fixed at construction.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ValbeZa.Plugins
{
	public class AsyncOperationEventArgs : EventArgs
	{
		public IAsyncOperation AsyncOperation { get; }

		public AsyncOperationEventArgs(IAsyncOperation asyncOperation)
		{
			this.AsyncOperation = asyncOperation;
		}
	}
}
