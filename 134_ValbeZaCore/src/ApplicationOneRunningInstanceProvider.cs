using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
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

		private string _uniqueKey;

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

		/// <summary>
		/// Takes the mutexes for the key (the user directory), one with this user's and one with this
		/// session's key; throws InstanceExistsException when another start holds them or, where named
		/// mutexes stay inside their process (Mono), when another start listens for the key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetUp(string uniqueKey)
		{
			_uniqueKey = uniqueKey;
			_instanceMutex = Acquire(GetMutexName(uniqueKey + "|" + GetUserKey()));
			_sessionMutex = Acquire(GetMutexName(uniqueKey + "|" + GetUserKey() + "|" + GetSessionKey()));
			if (_instanceMutex != null && _sessionMutex != null && !LocalIPC.IsServedElsewhere(uniqueKey))
				return;

			ReleaseMutexes();
			throw new InstanceExistsException("Another start runs for " + uniqueKey);
		}

		/// <summary>
		/// Hands this start's command line to the start that runs for the key, which comes forward; true
		/// when that start is there (it may still be starting and not take messages yet).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ShowExistingInstance()
		{
			var commandLine = string.Join(" ", Environment.GetCommandLineArgs().Skip(1).Select(a => "\"" + a + "\""));
			if (LocalIPC.Send(_uniqueKey, LocalIPC.CommandLineType, commandLine))
				return true;

			var matcher = new ProcessMatcher { CurrentProcess = Process.GetCurrentProcess() };
			return Process.GetProcessesByName(matcher.CurrentProcess.ProcessName).Any(matcher.IsOtherInstance);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			ReleaseMutexes();
		}

		private static Mutex Acquire(string name)
		{
			var mutex = new Mutex(false, name);
			try
			{
				if (mutex.WaitOne(0))
					return mutex;
			}
			catch (AbandonedMutexException)
			{
				// The start that held it has ended without releasing it: this one has it now.
				return mutex;
			}

			mutex.Dispose();
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReleaseMutexes()
		{
			foreach (var mutex in new[] { _instanceMutex, _sessionMutex })
			{
				if (mutex == null)
					continue;

				try
				{
					mutex.ReleaseMutex();
				}
				catch (ApplicationException)
				{
					// Not held by this thread.
				}

				mutex.Dispose();
			}

			_instanceMutex = null;
			_sessionMutex = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetMutexName(string key)
		{
			using (var sha = SHA1.Create())
				return @"Global\ValbeZa." + BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(key))).Replace("-", string.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetUserKey()
		{
			return Environment.UserDomainName + "\\" + Environment.UserName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetSessionKey()
		{
			return Process.GetCurrentProcess().SessionId.ToString(CultureInfo.InvariantCulture);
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
				return p.Id != CurrentProcess.Id && string.Equals(p.ProcessName, CurrentProcess.ProcessName, StringComparison.OrdinalIgnoreCase);
			}
		}
	}
}
