using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using ValbeZa.Plugins;
namespace ValbeZa.Core
{
	/// <summary>
	/// Guards against a second local copy using two named mutexes, one keyed per user and one per
	/// session.
	/// </summary>
	internal sealed class ApplicationOneRunningInstanceProvider : IDisposable
	{
		private Mutex _instanceMutex;

		private Mutex _sessionMutex;

		/// <summary>
		/// Serializable with the protected constructor so the exception can cross serialization
		/// boundaries like other exceptions.
		/// </summary>
		[Serializable]
		public class InstanceExistsException : Exception
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public InstanceExistsException()
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public InstanceExistsException(string message) : base(message)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public InstanceExistsException(string message, Exception inner) : base(message, inner)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			protected InstanceExistsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUp(string uniqueKey)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ShowExistingInstance()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReleaseMutexes()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetMutexName(string key)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetUserKey()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetSessionKey()
		{
			return null;
		}

		/// <summary>
		/// Holds the current process so matching can tell another running copy apart from this one.
		/// </summary>
		private sealed class ProcessMatcher
		{
			public Process CurrentProcess;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsOtherInstance(Process p)
			{
				return true;
			}
		}
	}
}
