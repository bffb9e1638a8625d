using System;
using System.Threading;

namespace ValbeZa.Plugins.TelteNor
{
	public sealed class AsyncResultStub : IAsyncResult
	{
		private bool _isCompleted = true;
		private Object _state;

		public bool IsCompleted
		{
			get => _isCompleted;
			set => _isCompleted = value;
		}

		/// <summary>
		/// There is no wait handle, so a caller cannot block on it.
		/// </summary>
		public WaitHandle AsyncWaitHandle => null;

		public Object AsyncState
		{
			get => _state;
			set => _state = value;
		}

		public bool CompletedSynchronously => false;
	}
}
