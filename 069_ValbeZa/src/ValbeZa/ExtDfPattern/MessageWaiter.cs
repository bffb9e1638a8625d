using System;

namespace ValbeZa.ExtDfPattern
{
	/// <summary>
	/// A non-generic handle so the host can keep waiters of different message types in one list.
	/// </summary>
	public abstract class MessageWaiter : IDisposable
	{
		#region Methods

		internal abstract bool Matches(IMessage message);

	    internal abstract void ProcessMessage(IMessage message);

		public abstract void Dispose();

		#endregion Methods
	}
}
