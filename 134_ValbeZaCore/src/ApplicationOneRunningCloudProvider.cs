using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Base;
using ValbeZa.Helper;
using ValbeZa.API;
using System.Runtime.CompilerServices;
using ConfigurationManager = System.Configuration.ConfigurationManager;
namespace ValbeZa.Core
{
	/// <summary>
	/// Keeps a single instance across cloud machines through a shared lock file whose path and
	/// behaviour come from the application settings.
	/// </summary>
	internal class ApplicationOneRunningCloudProvider : IDisposable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ApplicationOneRunningCloudProvider(ICore core)
		{
			this._core = core;
			// Both settings are read once here; a missing key leaves the field null, since
			// AppSettings returns null for absent keys.
			this._exclusiveFilePath = ConfigurationManager.AppSettings["cloudExclusiveFilePath"];
			this._cloudBasedBehavior = ConfigurationManager.AppSettings["cloudBasedBehavior"];
			// Lock file content is written and read as ASCII, so the owner and timestamp text
			// should stay within that range.
			this._encoding = Encoding.ASCII;
			// The lock is refreshed every 15 seconds, well inside the 2 minute timeout, so a live
			// owner's lock is not taken for expired.
			this._refreshInterval = TimeSpan.FromSeconds(15.0);
			// A lock not refreshed for 2 minutes is treated as abandoned; this must stay longer
			// than the refresh interval.
			this._lockTimeout = TimeSpan.FromMinutes(2.0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CheckRunningOnCloud()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartRefreshTimer()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRefreshTimer(object state)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StopRefreshTimer(bool releaseLock)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool TryAcquireLock(string path)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsLockedByOther(string path)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool TryReadLockFile(string path, bool checkExpiration, out string owner, out string timestamp)
		{
			owner = null;
			timestamp = null;
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool HandleLockError(string path, Exception exception)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool WriteLockFile(string path, string content)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool DeleteLockFile(string path, bool onlyOwn = true)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReleaseLock()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
		}

		private readonly Encoding _encoding;

		private TimeSpan _lockTimeout;

		private TimeSpan _refreshInterval;

		private TimeSpan _lastRefresh;

		private readonly ICore _core;

		private readonly string _exclusiveFilePath;

		private readonly string _cloudBasedBehavior;

		private System.Threading.Timer _refreshTimer;

		/// <summary>
		/// Carries the owner control, message and result so a prompt can be raised and answered
		/// through a single call.
		/// </summary>
		private sealed class MessageInvoker
		{
			public bool Result;

			public Control Owner;

			public string Message;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void Invoke()
			{
			}
		}
	}
}
